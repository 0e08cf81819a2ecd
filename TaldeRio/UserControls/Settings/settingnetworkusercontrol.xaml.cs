/*
 * Code-behind for the network settings view, tagged as the ISettingNetworkView implementation. Its
 * only code is the constructor that loads the XAML.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Settings
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ISettingNetworkView),typeof(SettingNetworkUserControl),true)]
    public partial class SettingNetworkUserControl : UserControlBase, ISettingNetworkView
    {
        public SettingNetworkUserControl()
        {
            InitializeComponent();
        }
    }
}
