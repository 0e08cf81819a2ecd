using System.Windows;
using Minolor.Core.View;
using Minolor.Core.ViewModel;

namespace Minolor.UI.WPF.Controls
{
    /// <summary>
    /// Base of the program's user controls. A user control has no window of its own: as an IView,
    /// Show and ShowDialog make it visible where it is placed and Close collapses it. ViewError holds
    /// an error text the view shows.
    /// </summary>
    public class UserControlBase : System.Windows.Controls.UserControl, IView
    {
        #region Dependency Properties

        public static readonly DependencyProperty ViewErrorProperty =
            DependencyProperty.Register("ViewError", typeof(string), typeof(UserControlBase), new PropertyMetadata(null));

        #endregion
        #region Properties

        public string ViewError
        {
            get { return (string)GetValue(ViewErrorProperty); }
            set { SetValue(ViewErrorProperty, value); }
        }

        IViewModel IView.DataContext
        {
            get { return DataContext as IViewModel; }
            set { DataContext = value; }
        }
        #endregion
        #region Methods

        void IView.Show()
        {
            Visibility = Visibility.Visible;
        }

        void IView.Close()
        {
            Visibility = Visibility.Collapsed;
        }

        void IView.ShowDialog()
        {
            Visibility = Visibility.Visible;
        }
        #endregion
    }
}
