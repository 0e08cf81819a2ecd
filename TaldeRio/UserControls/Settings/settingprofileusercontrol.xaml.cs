/*
 * Code-behind for the profile settings view, tagged as the ISettingProfileView implementation. Its
 * only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingProfileView),typeof(SettingProfileUserControl),true)]
    public partial class SettingProfileUserControl : UserControlBase, ISettingProfileView
    {
        public SettingProfileUserControl()
        {
            InitializeComponent();
        }
    }
}
