/*
 * Code-behind for the hardware test list view, tagged as the IHardwareTestListView implementation.
 * It adds no members, so all of its behaviour comes from the XAML that InitializeComponent loads.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace TaldeRio.UserControls.Hardware
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(IHardwareTestListView), typeof(HardwareTestListUserControl))]
    public partial class HardwareTestListUserControl : UserControlBase, IHardwareTestListView
    {
        public HardwareTestListUserControl()
        {
            InitializeComponent();
        }
    }
}
