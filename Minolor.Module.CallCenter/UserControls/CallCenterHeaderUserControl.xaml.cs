/*
 * Code-behind of the module's header view. The Dependency attribute pairs the control with
 * ICallCenterHeaderView, and the constructor only loads the control's XAML markup.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls
{
    /// <summary>
    /// The module's title view.
    /// </summary>
    [Dependency(typeof(ICallCenterHeaderView), typeof(CallCenterHeaderUserControl))]
    public partial class CallCenterHeaderUserControl : UserControlBase, ICallCenterHeaderView
    {
        public CallCenterHeaderUserControl()
        {
            InitializeComponent();
        }
    }
}
