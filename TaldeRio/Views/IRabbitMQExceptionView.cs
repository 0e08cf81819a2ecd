using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page shown when the message broker cannot be reached.
    /// </summary>
    public interface IRabbitMQExceptionView : IView
    {
    }
}
