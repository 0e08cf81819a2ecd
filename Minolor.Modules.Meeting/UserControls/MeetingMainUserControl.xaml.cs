/*
 * Code-behind for the main meeting user control, which exposes two IView slots as dependency
 * properties: one for the main content and one for the footer. Both default to null, and the
 * constructor only loads the XAML layout. A Dependency attribute pairs IMeetingView with this
 * class.
 */
using System.Windows;
using System.Windows.Controls;
using Minolor.Core.View;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for MeetingMainUserControl.xaml
    /// </summary>
    [Dependency(typeof(IMeetingView), typeof(MeetingMainUserControl))]
    public partial class MeetingMainUserControl : UserControlBase, IMeetingView
    {
        /// <summary>
        /// The registered name must match the wrapper property name below, because XAML and
        /// bindings look the property up by this string.
        /// </summary>
        public static readonly DependencyProperty MeetingMainContentViewProperty = DependencyProperty.Register(
            "MeetingMainContentView",
            typeof(IView),
            typeof(MeetingMainUserControl),
            new PropertyMetadata(null)
            );

        /// <summary>
        /// The string and the wrapper both use the spelling MeetgingFooterView, so renaming one
        /// means renaming the other together with anything that binds to it.
        /// </summary>
        public static readonly DependencyProperty MeetgingFooterViewProperty = DependencyProperty.Register(
            "MeetgingFooterView",
            typeof(IView),
            typeof(MeetingMainUserControl),
            new PropertyMetadata(null)
            );

        public IView MeetingMainContentView
        {
            // Bindings and XAML call GetValue and SetValue on the registered property directly, so
            // any logic added to these wrappers is skipped when the value is set that way.
            get { return (IView)GetValue(MeetingMainContentViewProperty); }
            set { SetValue(MeetingMainContentViewProperty, value); }
        }

        public IView MeetgingFooterView
        {
            get { return (IView)GetValue(MeetgingFooterViewProperty); }

            set { SetValue(MeetgingFooterViewProperty, value); }
        }

        public MeetingMainUserControl()
        {
            InitializeComponent();
        }
    }
}
