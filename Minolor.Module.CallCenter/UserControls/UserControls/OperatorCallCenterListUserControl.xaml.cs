/*
 * Code-behind of the operator's call-center list, tied to IOperatorCallCenterListView by the
 * Dependency attribute; the class itself only loads its XAML.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// The operator's list of call centers.
    /// </summary>
    [Dependency(typeof(IOperatorCallCenterListView), typeof(OperatorCallCenterListUserControl))]
    public partial class OperatorCallCenterListUserControl : UserControlBase, IOperatorCallCenterListView
    {
        public OperatorCallCenterListUserControl()
        {
            // Runs the generated loader for the markup.
            InitializeComponent();
        }
    }
}
