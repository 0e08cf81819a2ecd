using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// The list of today's schedules that MeetingModuleController shows in the meeting view's
    /// content region.
    /// </summary>
    [Dependency(typeof(IMeetingScheduleListView), typeof(MeetingScheduleListUserControl))]
    public partial class MeetingScheduleListUserControl : UserControlBase, IMeetingScheduleListView
    {
        public MeetingScheduleListUserControl()
        {
            InitializeComponent();
        }
    }
}
