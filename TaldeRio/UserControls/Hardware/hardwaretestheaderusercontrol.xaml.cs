/*
 * Code-behind for the hardware test header view, tagged as the IHardwareTestHeaderView
 * implementation. Its layout and bindings come from its XAML, which InitializeComponent loads in
 * the constructor.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;

namespace TaldeRio.UserControls.Hardware
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(IHardwareTestHeaderView), typeof(HardwareTestHeaderUserControl))]
    public partial class HardwareTestHeaderUserControl : UserControlBase, IHardwareTestHeaderView
    {
        public HardwareTestHeaderUserControl()
        {
            InitializeComponent();
        }
    }
}
