/*
 * Code-behind of the caller's call-center list; the Dependency attribute names this class for
 * ICallerCallCenterListView, an interface with no members of its own.
 */
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.UserControls.UserControls
{
    /// <summary>
    /// The caller's list of call centers.
    /// </summary>
    [Dependency(typeof(ICallerCallCenterListView), typeof(CallerCallCenterListUserControl))]
    public partial class CallerCallCenterListUserControl : UserControlBase, ICallerCallCenterListView
    {
        public CallerCallCenterListUserControl()
        {
            // Loads the XAML markup.
            InitializeComponent();
        }
    }
}
