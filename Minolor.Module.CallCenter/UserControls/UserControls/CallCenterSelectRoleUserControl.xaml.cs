/*
 * Code-behind for role selection: the Dependency attribute links ICallCenterSelectRoleView to this
 * class, whose only member is the constructor.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// Role selection.
    /// </summary>
    [Dependency(typeof(ICallCenterSelectRoleView), typeof(CallCenterSelectRoleUserControl))]
    public partial class CallCenterSelectRoleUserControl : UserControlBase, ICallCenterSelectRoleView
    {
        public CallCenterSelectRoleUserControl()
        {
            // Builds the control tree from its XAML.
            InitializeComponent();
        }
    }
}
