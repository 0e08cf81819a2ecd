/*
 * Code-behind for a settings user control that the Dependency attribute maps to
 * ISettingDeviceView, with an extra true flag; the constructor only loads its XAML.
 */
using Minolor.UI.WPF.Common.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls.Settings
{
    /// <summary>
    /// SettingDeviceUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ISettingDeviceView), typeof(SettingDeviceUserControl), true)]
    public partial class SettingDeviceUserControl : Minolor.UI.WPF.Controls.UserControlBase, ISettingDeviceView
    {
        public SettingDeviceUserControl()
        {
            this.InitializeComponent();
        }
    }
}
