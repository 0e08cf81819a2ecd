using Minolor.Common.Patterns;

namespace Minolor.Module.OranizatinalMeeting.Behaviors
{
    /// <summary>
    /// What the module does before the conference window shows.
    /// </summary>
    public interface IBeforShowConferenceBehavior : IStrategy
    {
    }
}
