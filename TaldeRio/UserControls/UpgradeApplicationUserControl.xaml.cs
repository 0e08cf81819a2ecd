/*
 * Code-behind for a WPF user control that the Dependency attribute maps to IUpdateProgressView. It
 * adds no behaviour of its own beyond loading the XAML-defined layout in the constructor.
 */
using TaldeRio.ViewModels;
using TaldeRio.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common;
using Minolor.Core.ViewModel;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls
{
    /// <summary>
    /// UpgradeApplicationUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(IUpdateProgressView), typeof(UpgradeApplicationUserControl))]
    public partial class UpgradeApplicationUserControl : Minolor.UI.WPF.Controls.UserControlBase, IUpdateProgressView
    {
        public UpgradeApplicationUserControl()
        {
            this.InitializeComponent();
        }
    }
}
