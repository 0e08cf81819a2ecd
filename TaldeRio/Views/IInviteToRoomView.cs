using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// The invitation-to-a-room prompt (WindowHost.ShowInviteToRoomWindow): who invites.
    /// </summary>
    public interface IInviteToRoomView : IView
    {
        string Sender { get; set; }
    }
}
