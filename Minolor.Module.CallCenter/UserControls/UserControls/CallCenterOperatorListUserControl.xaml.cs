/*
 * Code-behind of the operator list; its Dependency attribute pairs ICallCenterOperatorListView
 * with this type.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// The operators of the chosen call center.
    /// </summary>
    [Dependency(typeof(ICallCenterOperatorListView), typeof(CallCenterOperatorListUserControl))]
    public partial class CallCenterOperatorListUserControl : UserControlBase, ICallCenterOperatorListView
    {
        public CallCenterOperatorListUserControl()
        {
            // InitializeComponent loads the XAML, so named elements exist only once it has run.
            InitializeComponent();
        }
    }
}
