/*
 * Empty view contract for the feedback form; only IView's members apply.
 */
using Minolor.Core.View;

namespace Minolor.UI.WPF.Common.Views.Feedback
{
    public interface ISendFeedbackView : IView
    {
    }
}
