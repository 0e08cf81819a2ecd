/*
 * Code-behind for the option settings view, tagged as the ISettingOptionView implementation. Its
 * only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingOptionView),typeof(SettingOptionUserControl),true)]
    public partial class SettingOptionUserControl : UserControlBase, ISettingOptionView
    {
        public SettingOptionUserControl()
        {
            InitializeComponent();
        }
    }
}
