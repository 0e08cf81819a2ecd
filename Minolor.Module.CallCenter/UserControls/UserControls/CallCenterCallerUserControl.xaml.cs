/*
 * Code-behind of the caller's page; the Dependency attribute binds ICallCenterCallerView to this
 * control, and the class adds nothing to that interface beyond its constructor.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// The caller's page.
    /// </summary>
    [Dependency(typeof(ICallCenterCallerView), typeof(CallCenterCallerUserControl))]
    public partial class CallCenterCallerUserControl : UserControlBase, ICallCenterCallerView
    {
        public CallCenterCallerUserControl()
        {
            InitializeComponent();
        }
    }
}
