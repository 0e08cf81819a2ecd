/*
 * Code-behind for the camera test view, tagged with a DependencyAttribute that pairs
 * ICameraTestView with this control. It exposes one bindable Frame property holding a
 * System.Drawing image. The Image alias makes that type win over the WPF Image control from
 * System.Windows.Controls.
 */
using Minolor.UI.WPF.Common.Views;
using Minolor.UI.WPF.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Drawing;
using Image = System.Drawing.Image;

namespace TaldeRio.UserControls.Hardware
{
    [Minolor.Common.ServiceLocators.DependencyAttribute(typeof(ICameraTestView),typeof(CameraTestUserControl),true)]
    public partial class CameraTestUserControl : UserControlBase, ICameraTestView
    {
        public CameraTestUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered as "Frame" with a null default. XAML bindings find the property by this
        /// string, so it must stay equal to the wrapper's name.
        /// </summary>
        public static readonly DependencyProperty FrameProperty =
            DependencyProperty.Register("Frame", typeof(Image), typeof(CameraTestUserControl), new PropertyMetadata(default(Image)));

        /// <summary>
        /// WPF bindings call SetValue directly and skip this wrapper, so logic added to the getter
        /// or setter would not run on binding updates.
        /// </summary>
        public Image Frame
        {
            get { return (Image)GetValue(FrameProperty); }
            set { SetValue(FrameProperty, value); }
        }
    }
}
