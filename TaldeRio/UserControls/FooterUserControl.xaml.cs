/*
 * Code-behind for a WPF user control that the Dependency attribute maps to IFooterView; the
 * constructor only loads its XAML layout.
 */
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// FooterUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IFooterView), typeof(FooterUserControl))]
    public partial class FooterUserControl : Minolor.UI.WPF.Controls.UserControlBase, IFooterView
    {
        public FooterUserControl()
        {
            this.InitializeComponent();
        }
    }
}
