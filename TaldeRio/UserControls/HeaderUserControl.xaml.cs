using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Common.Data.Model;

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

        /// <summary>
        /// Text of the network quality. A plain property: the main controller sets it from a pool
        /// thread on each ping.
        /// </summary>
        public string StatusQualityText { get; set; }

        /// <summary>
        /// The signed-in user; null until the session is set up.
        /// </summary>
        public User CurrentUser { get; set; }
    }
}
