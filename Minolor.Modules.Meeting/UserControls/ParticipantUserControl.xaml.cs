/*
 * Code-behind for the control registered as the IParticipantsView implementation; it installs a
 * TranslateTransform when built, and releasing the left button on an image puts the control back
 * at its laid-out position by zeroing the transform's offsets.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Minolor.UI.WPF.Controls;
using Minolor.Common.ServiceLocators;
using Minolor.Modules.Meeting.Views;

namespace Minolor.Modules.Meeting.UserControls
{
    /// <summary>
    /// Interaction logic for ParticipantUserControl.xaml
    /// </summary>
    [DependencyAttribute(typeof(IParticipantsView), typeof(ParticipantUserControl))]
    public partial class ParticipantUserControl : UserControlBase, IParticipantsView
    {
        private Point _currentMousePosition;

        public ParticipantUserControl()
        {
            InitializeComponent();
            // The image handler casts RenderTransform back to TranslateTransform, so it depends on
            // this assignment staying in place.
            this.RenderTransform = new TranslateTransform();
        }

        private void TextBlock_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void TextBlock_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Setting X and Y to zero clears any shift applied through the transform, whatever the
        /// earlier offsets were.
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (this.RenderTransform as TranslateTransform).Y = 0;
            (this.RenderTransform as TranslateTransform).X = 0;
        }
    }
}
