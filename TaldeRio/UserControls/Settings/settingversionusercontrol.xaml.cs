/*
 * Code-behind for the version settings view, tagged as the ISettingVersionView implementation. Its
 * only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingVersionView),typeof(SettingVersionUserControl),true)]
    public partial class SettingVersionUserControl : UserControlBase, ISettingVersionView
    {
        public SettingVersionUserControl()
        {
            InitializeComponent();
        }
    }
}
