using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// The frame an operator's room is shown in.
    /// </summary>
    [Dependency(typeof(IAdminCallerView), typeof(AdminCallerUserControl))]
    public partial class AdminCallerUserControl : UserControlBase, IAdminCallerView
    {
        public AdminCallerUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The room view shown inside this frame is its content.
        /// </summary>
        public IView ContentView
        {
            get { return Content as IView; }
            set { Content = value; }
        }
    }
}
