using Minolor.Common.Patterns;

namespace Minolor.Modules.Meeting.Behaviors
{
    /// <summary>
    /// Run after the conference window is shown to the meeting's admin.
    /// </summary>
    public interface IAfterShowAdminConferenceStrategy : IStrategy
    {
    }
}
