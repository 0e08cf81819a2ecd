/*
 * Runs delegates on the WPF application's UI thread through Application.Current.Dispatcher, either
 * waiting for them to finish or queueing them and returning at once.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// work on UI thread
    /// </summary>
    public class Dispatcher
    {
        public static void Invoke(Action action)
        {
            // Invoke blocks the calling thread until the action has run on the UI thread.
            Application.Current.Dispatcher.Invoke(new InvokeActionHandler(() =>
                {
                    action();
                }));
        }

        public static void InvokeAsync(Action action)
        {
            // BeginInvoke only queues the action, so the caller cannot tell when it ran or whether
            // it failed.
            Application.Current.Dispatcher.BeginInvoke(new InvokeActionHandler(() =>
                {
                    action();
                }));
        }
    }
}
