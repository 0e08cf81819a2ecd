using Minolor.Common.Patterns;

namespace Minolor.Modules.Meeting.Behaviors
{
    /// <summary>
    /// Run after the conference window of a meeting participant is hidden.
    /// </summary>
    public interface IAfterHideParticipantConferenceStrategy : IStrategy
    {
    }
}
