/*
 * Code-behind of the operator room, which its Dependency attribute registers as the
 * ICallCenterRoomView implementation; the interface declares no members to fill.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// The operator room.
    /// </summary>
    [Dependency(typeof(ICallCenterRoomView), typeof(CallCenterRoomUserControl))]
    public partial class CallCenterRoomUserControl : UserControlBase, ICallCenterRoomView
    {
        public CallCenterRoomUserControl()
        {
            // Loads the markup.
            InitializeComponent();
        }
    }
}
