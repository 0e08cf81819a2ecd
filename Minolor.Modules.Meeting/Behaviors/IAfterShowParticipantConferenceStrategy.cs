using Minolor.Common.Patterns;

namespace Minolor.Modules.Meeting.Behaviors
{
    /// <summary>
    /// Run after the conference window is shown to a meeting participant.
    /// </summary>
    public interface IAfterShowParticipantConferenceStrategy : IStrategy
    {
    }
}
