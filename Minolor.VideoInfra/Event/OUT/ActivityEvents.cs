namespace Minolor.VideoInfra.Event.OUT
{
    /// <summary>
    /// Activity notices that the conference controller's VSEventReceives handles: connection, room
    /// join and switch, rate change, messages, disconnection and the active speaker. Each carries
    /// only the fields that handler reads.
    /// </summary>
    public class ActivityConnectedEvent : VendorEventBase
    {
        public string entityId { get; set; }
    }

    public class ActivityJoinedRoomEvent : VendorEventBase
    {
        public string roomId { get; set; }
    }

    public class ActivityJoinedRoomFailedEvent : VendorEventBase
    {
        public int reasonCode { get; set; }

        public string roomName { get; set; }
    }

    public class ActivityChangeRateResultEvent : VendorEventBase
    {
        public int result { get; set; }

        public int actualRate { get; set; }
    }

    public class ActivityMessageReceivedEvent : VendorEventBase
    {
        public string fromName { get; set; }

        public string toName { get; set; }

        public string text { get; set; }
    }

    public class ActivityMessageSendResultEvent : VendorEventBase
    {
    }

    public class ActivityDisconnectedNormalEvent : VendorEventBase
    {
    }

    public class ActivityDisconnectedFailedEvent : VendorEventBase
    {
    }

    public class ActivityActiveSpeakerChangedEvent : VendorEventBase
    {
        public string displayName { get; set; }
    }

    public class ActivityJoinRoomRequestEvent : VendorEventBase
    {
        public string userName { get; set; }

        public string roomID { get; set; }
    }

    public class ActivityRoomSwitchRequestEvent : VendorEventBase
    {
        public string roomname { get; set; }

        public string roomId { get; set; }
    }

    /// <summary>
    /// The video back end's connection to the VBS came up or went down.
    /// </summary>
    public class VBSConnectedEvent : VendorEventBase
    {
    }

    public class VBSDisconnectedEvent : VendorEventBase
    {
    }

    /// <summary>
    /// Which room the main video window shows.
    /// </summary>
    public class ChangeRoomModeEvent : VendorEventBase
    {
        public const string MCURoom = "MCURoom";

        public const string P2PRoom = "P2PRoom";
    }
}
