/*
 * Window code-behind implementing IMeetingDescriptiveVoteReplyView; unlike the user control for
 * the same interface it has no Dependency attribute, and it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.UI.WPF.Controls;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.Windows
{
    /// <summary>
    /// Interaction logic for MeetingDescriptiveVoteReplyWindow.xaml
    /// </summary>
    public partial class MeetingDescriptiveVoteReplyWindow : WindowBase, IMeetingDescriptiveVoteReplyView
    {
        public MeetingDescriptiveVoteReplyWindow()
        {
            InitializeComponent();
        }
    }
}
