/*
 * Code-behind for the user control shown when no schedule is found; it implements
 * INotFoundScheduleView, carries the matching Dependency attribute, and only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for NotFoundScheduleUserControl.xaml
    /// </summary>
    [Dependency(typeof(INotFoundScheduleView), typeof(NotFoundScheduleUserControl))]
    public partial class NotFoundScheduleUserControl : UserControlBase, INotFoundScheduleView
    {
        public NotFoundScheduleUserControl()
        {
            InitializeComponent();
        }
    }
}
