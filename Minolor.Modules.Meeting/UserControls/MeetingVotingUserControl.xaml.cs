/*
 * Code-behind for the control registered as the IMeetingVotingView implementation; the constructor
 * loads the XAML and gives the control its own TranslateTransform.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Minolor.UI.WPF.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for MeetingVotingUserControl.xaml
    /// </summary>
    [DependencyAttribute(typeof(IMeetingVotingView), typeof(MeetingVotingUserControl))]
    public partial class MeetingVotingUserControl : UserControlBase, IMeetingVotingView
    {
        private Point _currentMousePosition;

        public MeetingVotingUserControl()
        {
            InitializeComponent();
            // Each instance gets a fresh TranslateTransform, so setting its X/Y offsets moves only
            // this control.
            this.RenderTransform = new TranslateTransform();
        }
    }
}
