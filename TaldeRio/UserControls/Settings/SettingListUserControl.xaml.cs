/*
 * Code-behind for a settings user control that the Dependency attribute maps to ISettingListView;
 * its only logic is loading the XAML layout in the constructor.
 */
using Minolor.UI.WPF.Common.Views;
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;

namespace TaldeRio.UserControls.Settings
{
    /// <summary>
    /// SettingListUserControl.xaml 的交互逻辑
    /// </summary>
    [Dependency(typeof(ISettingListView), typeof(SettingListUserControl))]
    public partial class SettingListUserControl : Minolor.UI.WPF.Controls.UserControlBase, ISettingListView
    {
        public SettingListUserControl()
        {
            this.InitializeComponent();
        }
    }
}
