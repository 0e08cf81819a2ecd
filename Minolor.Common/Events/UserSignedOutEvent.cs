using Minolor.Common.Event;

namespace Minolor.Common.Events
{
    /// <summary>
    /// Published with true when the user signs out.
    /// </summary>
    public class UserSignedOutEvent : EventBase<bool>
    {
    }
}
