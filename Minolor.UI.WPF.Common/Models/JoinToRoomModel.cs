/*
 * Pairs a login profile with a room identifier. Both are set once in the constructor and have
 * private setters, so they never raise change notifications.
 */
using Minolor.Common.Data.Model;
using Minolor.VideoInfra.Models;

namespace Minolor.UI.WPF.Common.Models
{
    public class JoinToRoomModel : ModelBase<int>
    {
        public JoinToRoomModel(LoginModel loginModel, string roomIdentifier)
        {
            this.Profile = loginModel;
            this.RoomIdentifier = roomIdentifier;
        }
        public LoginModel Profile { get; private set; }
        public string RoomIdentifier { get; private set; }

    }
}
