/*
 * Code-behind for the meeting header user control; it implements IMeetingHeaderView, carries a
 * Dependency attribute pairing that interface with this class, and only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for MeetingHeaderUserControl.xaml
    /// </summary>
    [Dependency(typeof(IMeetingHeaderView), typeof(MeetingHeaderUserControl))]
    public partial class MeetingHeaderUserControl : UserControlBase, IMeetingHeaderView
    {
        public MeetingHeaderUserControl()
        {
            InitializeComponent();
        }
    }
}
