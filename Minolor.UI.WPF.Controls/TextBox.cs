using System.Windows;

namespace Minolor.UI.WPF.Controls
{
    /// <summary>
    /// A text box that shows its Watermark text, greyed, while it is empty (template in
    /// Themes/Generic.xaml).
    /// </summary>
    public class TextBox : System.Windows.Controls.TextBox
    {
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register("Watermark", typeof(string), typeof(TextBox), new PropertyMetadata(null));

        static TextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBox), new FrameworkPropertyMetadata(typeof(TextBox)));
        }

        public string Watermark
        {
            get { return (string)GetValue(WatermarkProperty); }
            set { SetValue(WatermarkProperty, value); }
        }
    }
}
