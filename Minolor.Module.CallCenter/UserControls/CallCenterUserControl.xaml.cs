using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls
{
    /// <summary>
    /// The module's main view. One instance is shared by the controller and the strategies, so
    /// the step a strategy shows appears in the view the host displays.
    /// </summary>
    [Dependency(typeof(ICallCenterView), typeof(CallCenterUserControl), true)]
    public partial class CallCenterUserControl : UserControlBase, ICallCenterView
    {
        public CallCenterUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The step the strategies show is this control's content.
        /// </summary>
        public IView CallCenterContentView
        {
            get { return Content as IView; }
            set { Content = value; }
        }
    }
}
