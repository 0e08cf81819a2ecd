/*
 * Code-behind for the voting window, which implements IMeetingVotingView through WindowBase; it
 * has no Dependency attribute and only builds its XAML element tree.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Minolor.Infrastructure;
using Minolor.UI.WPF.Controls;
using System.Windows.Threading;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.Windows
{
    /// <summary>
    /// Interaction logic for MeetingVotingWindow.xaml
    /// </summary>
    public partial class MeetingVotingWindow : WindowBase, IMeetingVotingView
    {
        public MeetingVotingWindow()
        {
            InitializeComponent();
        }
    }
}
