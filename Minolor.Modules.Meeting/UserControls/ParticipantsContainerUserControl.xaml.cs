/*
 * Code-behind for a participants container user control with a single IView slot, ContentView.
 * ContentView is a dependency property with a null default, and the control is paired with
 * IParticipantsContainerView through the Dependency attribute.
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
    /// Interaction logic for ParticipantsContainerUserControl.xaml
    /// </summary>
    [Dependency(typeof(IParticipantsContainerView), typeof(ParticipantsContainerUserControl))]
    public partial class ParticipantsContainerUserControl : UserControlBase, IParticipantsContainerView
    {
        /// <summary>
        /// This registration repeats the "ContentView" name used by another control, which is
        /// allowed because the owner type here is this class.
        /// </summary>
        public static readonly DependencyProperty ContentViewProperty = DependencyProperty.Register(
            "ContentView",
            typeof(IView),
            typeof(ParticipantsContainerUserControl),
            new PropertyMetadata(null)
            );

        public IView ContentView
        {
            get { return (IView)GetValue(ContentViewProperty); }
            set { SetValue(ContentViewProperty, value); }
        }

        public ParticipantsContainerUserControl()
        {
            // InitializeComponent is generated from the XAML file and builds the element tree, so
            // named elements from the markup exist only after this call.
            InitializeComponent();
        }
    }
}
