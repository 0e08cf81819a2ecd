/*
 * Code-behind for the test vote reply user control: the Dependency attribute pairs
 * IMeetingTestVoteReplyView with this class, and the constructor does nothing but load the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for MeetingTestVoteReplyUserControl.xaml
    /// </summary>
    [Dependency(typeof(IMeetingTestVoteReplyView), typeof(MeetingTestVoteReplyUserControl))]
    public partial class MeetingTestVoteReplyUserControl : UserControlBase, IMeetingTestVoteReplyView
    {
        public MeetingTestVoteReplyUserControl()
        {
            InitializeComponent();
        }
    }
}
