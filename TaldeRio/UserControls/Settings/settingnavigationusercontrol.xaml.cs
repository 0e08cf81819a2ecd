/*
 * Code-behind for the settings navigation view, tagged as the ISettingNavigationView
 * implementation. It has no members beyond the constructor, which loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingNavigationView),typeof(SettingNavigationUserControl))]
    public partial class SettingNavigationUserControl : UserControlBase, ISettingNavigationView
    {
        public SettingNavigationUserControl()
        {
            InitializeComponent();
        }
    }
}
