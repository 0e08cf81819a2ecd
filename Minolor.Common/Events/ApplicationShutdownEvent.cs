using Minolor.Common.Event;

namespace Minolor.Common.Events
{
    /// <summary>
    /// Published with true when the application shuts down.
    /// </summary>
    public class ApplicationShutdownEvent : EventBase<bool>
    {
    }
}
