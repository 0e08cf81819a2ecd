/*
 * Window code-behind implementing IMeetingTestVoteReplyView without a Dependency attribute; its
 * constructor does nothing but load the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.UI.WPF.Controls;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.Windows
{
    /// <summary>
    /// Interaction logic for MeetingVoteTestReplyWindow.xaml
    /// </summary>
    public partial class MeetingVoteTestReplyWindow : WindowBase, IMeetingTestVoteReplyView
    {
        public MeetingVoteTestReplyWindow()
        {
            InitializeComponent();
        }
    }
}
