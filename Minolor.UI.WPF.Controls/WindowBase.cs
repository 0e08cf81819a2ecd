using System.Windows;
using Minolor.Core.View;
using Minolor.Core.ViewModel;

namespace Minolor.UI.WPF.Controls
{
    /// <summary>
    /// Base of the program's windows. Its default template (Themes/Generic.xaml) draws a header with
    /// the title above the content, both in the template part MainGrid; ShowHeader hides the header.
    /// As an IView its DataContext is the view model and ShowDialog returns nothing.
    /// </summary>
    public class WindowBase : Window, IView
    {
        #region Dependency Properties

        public static readonly DependencyProperty ShowHeaderProperty =
            DependencyProperty.Register("ShowHeader", typeof(bool), typeof(WindowBase), new PropertyMetadata(true));

        #endregion
        #region Ctors

        static WindowBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WindowBase), new FrameworkPropertyMetadata(typeof(WindowBase)));
        }
        #endregion
        #region Properties

        public bool ShowHeader
        {
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }

        IViewModel IView.DataContext
        {
            get { return DataContext as IViewModel; }
            set { DataContext = value; }
        }
        #endregion
        #region Methods

        void IView.ShowDialog()
        {
            ShowDialog();
        }
        #endregion
    }
}
