using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// HeaderUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IHeaderView), typeof(HeaderUserControl))]
    public partial class HeaderUserControl : Minolor.UI.WPF.Controls.UserControlBase, IHeaderView
    {
        /// <summary>
        /// Resolved as IHeaderView through the Dependency attribute; only loads the XAML.
        /// </summary>
        public HeaderUserControl()
        {
            this.InitializeComponent();
        }
    }
}
