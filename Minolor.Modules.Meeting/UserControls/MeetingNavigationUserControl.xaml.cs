/*
 * Code-behind for the meeting navigation user control; it implements IMeetingNavigationView, is
 * tagged with a Dependency attribute naming that interface and this class, and adds nothing beyond
 * loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for MeetingNavigationUserControl.xaml
    /// </summary>
    [Dependency(typeof(IMeetingNavigationView), typeof(MeetingNavigationUserControl))]
    public partial class MeetingNavigationUserControl : UserControlBase, IMeetingNavigationView
    {

        public MeetingNavigationUserControl()
        {
            InitializeComponent();
        }
    }
}
