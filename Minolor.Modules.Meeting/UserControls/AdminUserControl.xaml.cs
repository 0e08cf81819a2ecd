/*
 * Code-behind for the control registered through DependencyAttribute as the IAdminView
 * implementation; the constructor loads the XAML and installs a TranslateTransform, and releasing
 * the left button on an image resets that transform's offsets.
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
    /// Interaction logic for AdminUserControl.xaml
    /// </summary>
    [DependencyAttribute(typeof(IAdminView), typeof(AdminUserControl))]
    public partial class AdminUserControl : UserControlBase, IAdminView
    {
        public AdminUserControl()
        {
            InitializeComponent();
            // The image handler casts RenderTransform to TranslateTransform, so it depends on this
            // assignment staying in place.
            this.RenderTransform = new TranslateTransform();
        }

        /// <summary>
        /// Zeroing X and Y clears any shift applied through the transform and returns the control
        /// to its laid-out position.
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (this.RenderTransform as TranslateTransform).Y = 0;
            (this.RenderTransform as TranslateTransform).X = 0;
        }

    }
}
