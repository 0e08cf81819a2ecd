/*
 * Mutable model of a user's assignment to a room: the room, member and user-map ids, plus the
 * operator id, the credentials and the portal URL. Every property uses the same guarded setter.
 * When the new value equals the stored one, the setter returns early. Otherwise it stores the
 * value and calls RaisedPropertyChanged with a lambda naming that property. Setting a property to
 * its current value therefore makes no call.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class AssignUser : ModelBase<int>
    {
        /// <summary>
        /// Backing fields start at language defaults: 0 for the ids and null for the strings. On a
        /// fresh instance, assigning RoomId = 0 or UserName = null is a no-op.
        /// </summary>
        private long _roomId;
        private int _memberId;
        private long _userMapId;
        private string operatorId;
        private string _userName;
        private string _password;
        private string _portalUrl;

        public long RoomId
        {
            get { return _roomId; }
            set
            {
                if (_roomId == value)
                    return;
                _roomId = value;
                RaisedPropertyChanged(() => RoomId);
            }
        }

        public int MemberId
        {
            get { return _memberId; }
            set
            {
                if (_memberId == value)
                    return;
                _memberId = value;
                RaisedPropertyChanged(() => MemberId);
            }
        }

        public long UserMapId
        {
            get { return _userMapId; }
            set
            {
                if (_userMapId == value)
                    return;
                _userMapId = value;
                RaisedPropertyChanged(() => UserMapId);
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                // Strings compare by contents with ==, so an equal but distinct string instance is
                // skipped, and null to null is skipped as well.
                if (_password == value)
                    return;
                _password = value;
                RaisedPropertyChanged(() => Password);
            }
        }

        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName == value)
                    return;
                _userName = value;
                RaisedPropertyChanged(() => UserName);
            }
        }

        public string OperatorId
        {
            get { return operatorId; }
            set
            {
                if (operatorId == value)
                    return;
                operatorId = value;
                RaisedPropertyChanged(() => OperatorId);
            }
        }

        public string PortalUrl
        {
            get { return _portalUrl; }
            set
            {
                if (_portalUrl == value)
                    return;
                _portalUrl = value;
                RaisedPropertyChanged(() => PortalUrl);
            }
        }
    }
}
