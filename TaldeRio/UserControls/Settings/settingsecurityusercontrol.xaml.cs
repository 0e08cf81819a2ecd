/*
 * Code-behind for the security settings view, tagged as the ISettingSecurityView implementation.
 * Its only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingSecurityView),typeof(SettingSecurityUserControl),true)]
    public partial class SettingSecurityUserControl : UserControlBase, ISettingSecurityView
    {
        public SettingSecurityUserControl()
        {
            InitializeComponent();
        }
    }
}
