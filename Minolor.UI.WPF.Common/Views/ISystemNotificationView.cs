/*
 * Declares a notification popup contract with position and size, a Delay duration, a main and sub
 * message, and a bitmap icon.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;

using Minolor.Common.Collections;
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views
{
    public interface ISystemNotificationView : IView
    {
        double Top { get; set; }
        double Left { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        TimeSpan Delay { get; set; }
        string Message { get; set; }
        string SubMessage { get; set; }
        BitmapImage NotifyIcon { get; set; }
        /// <summary>
        /// A click handler is given as an Action through this method rather than through an event.
        /// </summary>
        void SetClickCallback(Action callback);

    }
} 
