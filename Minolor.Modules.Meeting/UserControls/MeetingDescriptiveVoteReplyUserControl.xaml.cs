/*
 * Code-behind for the descriptive vote reply user control, tagged with a Dependency attribute
 * naming IMeetingDescriptiveVoteReplyView and this class; its only logic is loading the XAML in
 * the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for MeetingDescriptiveVoteReplyUserControl.xaml
    /// </summary>
    [Dependency(typeof(IMeetingDescriptiveVoteReplyView), typeof(MeetingDescriptiveVoteReplyUserControl))]
    public partial class MeetingDescriptiveVoteReplyUserControl : UserControlBase, IMeetingDescriptiveVoteReplyView
    {
        public MeetingDescriptiveVoteReplyUserControl()
        {
            InitializeComponent();
        }
    }
}
