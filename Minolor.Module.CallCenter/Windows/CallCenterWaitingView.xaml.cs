/*
 * A WPF window hosting a web browser that callers can navigate to a URL, bring to the front, or
 * place at given screen bounds; on load it zeroes the template grid's margin.
 */
using System.Windows;
using Minolor.Common.ServiceLocators;
using Minolor.Core.View;
using Minolor.Module.CallCenter.Views;
using Minolor.UI.WPF.Controls;

namespace Minolor.Module.CallCenter.Windows
{
    [Dependency(typeof (ICallCenterWaitingView), typeof (CallCenterWaitingView))]
    public partial class CallCenterWaitingView : WindowBase, ICallCenterWaitingView
    {
        #region Constructors

        public CallCenterWaitingView()
        {
            InitializeComponent();
        }

        #endregion

        #region ICallCenterWaitingView Members

        public void NavigateTo(string fileUrl)
        {
            WebBrowser.Navigate(fileUrl);
        }

        #endregion

        #region Methods

        public void _BringToFront()
        {
            Focus();
            Activate();
        }

        public void MoveWindow(int top, int left, int width, int height)
        {
            // Restoring to Normal first makes the new size and position apply to the visible
            // window, not just to a maximized window's restore bounds.
            WindowState = WindowState.Normal;
            Width = width;
            Height = height;
            Top = top;
            Left = left;
        }

        #endregion


        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            // If the template has no such grid, the cast yields null and the margin is left
            // unchanged.
            var grid = GetTemplateChild("MainGrid") as System.Windows.Controls.Grid;
            if (grid != null)
                grid.Margin = new Thickness(0);
        }
    }
}
