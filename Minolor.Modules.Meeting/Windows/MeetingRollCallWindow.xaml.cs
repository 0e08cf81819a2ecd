/*
 * Code-behind for the roll-call window, which the Dependency attribute pairs with
 * IMeetingRollCallView; it derives from WindowBase and only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.UI.WPF.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.Windows
{
    /// <summary>
    /// Interaction logic for MeetingRollCallWindow.xaml
    /// </summary>
    [Dependency(typeof(IMeetingRollCallView), typeof(MeetingRollCallWindow))]
    public partial class MeetingRollCallWindow : WindowBase, IMeetingRollCallView
    {
        
        public MeetingRollCallWindow()
        {
            InitializeComponent();
        }
    }
}
