namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The conference controller's state: idle, signing in to the video service for a call or a
    /// room, calling, waiting, in a conference, leaving. The code sets and reads some states under
    /// more than one name (the idle state as None, Idle, Free, Unauthorized, ...; a join as
    /// "Reserving..." when it starts and "LoginToVendor..." when the sign-in answers): those names
    /// are one value.
    /// </summary>
    public enum ConferenceStatus
    {
        None,
        LoginFailed,
        Disconnected,
        LoginToVendorForCall,
        LoginToVendorCallToOperator,
        LoginToVendorInviteToRoom,
        LoginToVendorJoinToCallCenterRoom,
        LoginToVendorJoinToMeeting,
        LoginToVendorJoinToOwnRoom,
        LoginToVendorJoinToRoom,
        WaitingForSelfOperator,
        CallMe,
        Calling,
        IncomingCall,
        Recalling,
        ConferenceStarted,
        BriefingRoom,
        PointToPointConference,
        MCU,
        InMCUConference,
        MCU2P2P,
        InBreak,
        Leaving,
        Normal = None,
        Off = None,
        Free = None,
        Idle = None,
        IdleState = None,
        IsIdleState = None,
        NotAttend = None,
        Unauthorized = None,
        ReservingCoworker = LoginToVendorJoinToOwnRoom,
        ReservingCallCenter = LoginToVendorJoinToCallCenterRoom,
        JoiningToMeetingRoom = LoginToVendorJoinToMeeting,
        JoinningCallCenterConference = LoginToVendorCallToOperator,
        WaitingForJoinToRoom = LoginToVendorJoinToRoom,
        WaitingForSelfJoinToRoom = LoginToVendorJoinToOwnRoom,
        WaitingForOperator = LoginToVendorCallToOperator,
        CallMeRequesting = LoginToVendorForCall,
        CallingToDynamicGroup = LoginToVendorCallToOperator,
        PahChannelCreated = LoginToVendorCallToOperator,
        DirectCalling = CallMe,
        OutgoingCall = LoginToVendorForCall,
        Inviting = LoginToVendorInviteToRoom,
        InConference = ConferenceStarted
    }
}
