/*
 * Declares an overlay view with a settable toolbar view and a parameterless move call.
 */
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views
{
    public interface IConferenceLayerView : IView
    {
        IConferenceToolbarView ToolbarView { get; set; }
        void ConferenceWindow_Move();
    }
} 
