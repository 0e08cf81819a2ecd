namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The conference controller's state: idle, signing in to the video service for a call or a
    /// room, calling, waiting, in a conference, leaving.
    /// </summary>
    public enum ConferenceStatus
    {
        None,
        Normal,
        Off,
        Free,
        Idle,
        IdleState,
        IsIdleState,
        NotAttend,
        Unauthorized,
        LoginFailed,
        PahChannelCreated,
        Disconnected,
        LoginToVendorForCall,
        LoginToVendorCallToOperator,
        LoginToVendorInviteToRoom,
        LoginToVendorJoinToCallCenterRoom,
        LoginToVendorJoinToMeeting,
        LoginToVendorJoinToOwnRoom,
        LoginToVendorJoinToRoom,
        ReservingCoworker,
        ReservingCallCenter,
        JoiningToMeetingRoom,
        JoinningCallCenterConference,
        WaitingForJoinToRoom,
        WaitingForSelfJoinToRoom,
        WaitingForOperator,
        WaitingForSelfOperator,
        CallMe,
        CallMeRequesting,
        Calling,
        CallingToDynamicGroup,
        DirectCalling,
        OutgoingCall,
        IncomingCall,
        Inviting,
        Recalling,
        ConferenceStarted,
        InConference,
        BriefingRoom,
        PointToPointConference,
        MCU,
        InMCUConference,
        MCU2P2P,
        InBreak,
        Leaving
    }
}
