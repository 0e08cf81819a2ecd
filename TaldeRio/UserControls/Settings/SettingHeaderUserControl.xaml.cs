/*
 * Code-behind for a settings user control that the Dependency attribute maps to
 * ISettingHeaderView; its only logic is loading the XAML layout in the constructor.
 */
using Minolor.UI.WPF.Common.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls.Settings
{
    /// <summary>
    /// SettingHeaderUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ISettingHeaderView), typeof(SettingHeaderUserControl))]
    public partial class SettingHeaderUserControl : Minolor.UI.WPF.Controls.UserControlBase, ISettingHeaderView
    {
        public SettingHeaderUserControl()
        {
            this.InitializeComponent();
        }
    }
}
