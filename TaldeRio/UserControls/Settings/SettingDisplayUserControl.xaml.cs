/*
 * Code-behind for a settings user control that the Dependency attribute maps to
 * ISettingDisplayView, with an extra true flag; the constructor only loads the XAML layout.
 */
using Minolor.UI.WPF.Common.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls.Settings
{
    /// <summary>
    /// SettingDisplayUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ISettingDisplayView), typeof(SettingDisplayUserControl), true)]
    public partial class SettingDisplayUserControl : Minolor.UI.WPF.Controls.UserControlBase, ISettingDisplayView
    {
        public SettingDisplayUserControl()
        {
            this.InitializeComponent();
        }
    }
}
