/*
 * Code-behind for the settings status view, tagged as the ISettingStatusView implementation. Its
 * only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingStatusView),typeof(SettingStatusUserControl),true)]
    public partial class SettingStatusUserControl : UserControlBase, ISettingStatusView
    {
        public SettingStatusUserControl()
        {
            InitializeComponent();
        }
    }
}
