using Minolor.VideoInfra.Models;

namespace Minolor.UI.WPF.Common.Resolvers
{
    /// <summary>
    /// Gives the address to which a conference chat message for a participant is sent; each module
    /// knows its own participants.
    /// </summary>
    public interface IChatParticipantResolver
    {
        string ResolveURI(Participant p);
    }
}
