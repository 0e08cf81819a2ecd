/*
 * Declares the conference window contract: a native panel handle and a rectangle for media output,
 * slots for participant, chat, layer and toolbar sub-views, and window operations such as full
 * screen, toolbar visibility and dragging. Left, Top, Width and Height let callers place the
 * window directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Minolor.Common.Collections;
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views
{
    public interface IConferenceView : IView
    {
        IntPtr MediaPanelHandle { get; }
        /// <summary>
        /// Typed as object, so callers must cast it to whatever the implementation returns.
        /// </summary>
        Object MediaRectangle { get; }
        bool ShowHeader { get; set; }
        IView ParticipantView { get; set; }
        IConferenceChatView ChatView { get; set; }
        IConferenceLayerView ConferenceLayerView { get; set; }
        IConferenceToolbarView ToolbarView { get; set; }
        void FullScreen();
        void ExitFullScreen();
        void Hide();
        void ShowToolbar();
        void HideToolbar();
        void DragMove();
        double Left { get; set; }
        double Top { get; set; }
        double Width { get; set; }
        double Height { get; set; }
    }
} 
