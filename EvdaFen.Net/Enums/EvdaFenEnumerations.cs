using System;

namespace EvdaFen.Net.Enums
{
    /// <summary>Participant button state.</summary>
    public enum EvdaFenParticipantButtonState
    {
        /// <summary>Button is on - checked.</summary>
        EVDAFEN_BUTTON_STATE_ON,

        /// <summary>Button is off - unchecked.</summary>
        EVDAFEN_BUTTON_STATE_OFF
    }

    /// <summary>Participant button type.</summary>
    public enum EvdaFenParticipantButtonType
    {
        /// <summary>Remote camera control (FECC)</summary>
        EVDAFEN_PARTICIPANT_BUTTON_FECC,

        /// <summary>Preferred video layout (PIN)</summary>
        EVDAFEN_PARTICIPANT_BUTTON_PREFERRED,

        /// <summary>Participant display visibility (HIDE).</summary>
        EVDAFEN_PARTICIPANT_BUTTON_HIDE
    }

    /// <summary>Video device orientation.
    /// This is used by the application to set the video device's orientation
    /// when processing device change events.</summary>
    public enum EvdaFenOrientation
    {
        /// <summary>UP orientation.</summary>
        EVDAFEN_ORIENTATION_UP,

        /// <summary>DOWN orientation.</summary>
        EVDAFEN_ORIENTATION_DOWN,

        /// <summary>LEFT orientation.</summary>
        EVDAFEN_ORIENTATION_LEFT,

        /// <summary>RIGHT orientation.</summary>
        EVDAFEN_ORIENTATION_RIGHT,
    }

    /// <summary>Language codes based on ISO 639-1.</summary>
    public enum EvdaFenLanguageCode
    {
        /// <summary>English.</summary>
        EVDAFEN_LANGUAGE_CODE_EN,

        /// <summary>French.</summary>
        EVDAFEN_LANGUAGE_CODE_FR,

        /// <summary>Japanese.</summary>
        EVDAFEN_LANGUAGE_CODE_JA,

        /// <summary>Chinese Simplified.</summary>
        EVDAFEN_LANGUAGE_CODE_ZH_CN,

        /// <summary>Spanish.</summary>
        EVDAFEN_LANGUAGE_CODE_ES,

        /// <summary>Italian.</summary>
        EVDAFEN_LANGUAGE_CODE_IT,

        /// <summary>German.</summary>
        EVDAFEN_LANGUAGE_CODE_DE,

        /// <summary>Korean.</summary>
        EVDAFEN_LANGUAGE_CODE_KO,

        /// <summary>Portuguese.</summary>
        EVDAFEN_LANGUAGE_CODE_PT,

        /// <summary>Polish.</summary>
        EVDAFEN_LANGUAGE_CODE_PL,

        /// <summary>Finnish.</summary>
        EVDAFEN_LANGUAGE_CODE_FI,

        /// <summary>Chinese Traditional.</summary>
        EVDAFEN_LANGUAGE_CODE_ZH_TW,

        /// <summary>Thai.</summary>
        EVDAFEN_LANGUAGE_CODE_TH,

        /// <summary>Russian.</summary>
        EVDAFEN_LANGUAGE_CODE_RU,

        /// <summary>Turkish.</summary>
        EVDAFEN_LANGUAGE_CODE_TR,

        /// <summary>Norwegian.</summary>
        EVDAFEN_LANGUAGE_CODE_NO,

        /// <summary>Swedish.</summary>
        EVDAFEN_LANGUAGE_CODE_SV,

        /// <summary>Dutch.</summary>
        EVDAFEN_LANGUAGE_CODE_NL,

        /// <summary>Unknown</summary>
        EVDAFEN_LANGUAGE_CODE_UNKNOWN
    }

    /// <summary>Type of video label EvdaFenCallLabel and EvdaFenConfLabel</summary>
    public enum EvdaFenLabelType
    {
        /// <summary>Video label for the local camera self-view display.  Not supported.</summary>
        EVDAFEN_LABEL_SELF_VIEW,

        /// <summary>Now illegal value.  Used as a sentinel value.</summary>
        EVDAFEN_LABEL_MAX
    }
    /// <summary>
    /// The possible participant types. None of the members sets an explicit value, so they number
    /// from 0 in declaration order: EvdaFenParticipantTypeNone is 0 and
    /// EvdaFenParticipantTypeControl is 4. EvdaFenParticipantTypeNone is therefore also
    /// what default(EvdaFenParticipantType) gives, so an unassigned field reads as "could not
    /// be determined". Inserting, removing or reordering a member shifts the number of every member
    /// after it, which breaks any code that stores or exchanges these values as integers. New
    /// members belong at the end, or need explicit values. A cast from an integer outside 0 to 4
    /// still succeeds but matches no named member, so a switch over this type needs a default
    /// branch.
    /// </summary>
    public enum EvdaFenParticipantType
    {
        /// <summary>The participant type for a participant could not be determined.</summary>
        EvdaFenParticipantTypeNone,

        /// <summary>The participant is an authenticated EvdaFen, for example an installed or web client.</summary>
        EvdaFenParticipantTypeGuest,

        /// <summary>The participant is an authenticated recording application.</summary>
        EvdaFenParticipantTypeRecorder,

        /// <summary>The participant is an authenticated non-EvdaFen, for example a legacy endpoint or software client.</summary>
        EvdaFenParticipantTypeLegacy,

        /// <summary>The participant is an authenticated control application.</summary>
        EvdaFenParticipantTypeControl,
    }

    /// <summary>The possible participant roles</summary>
    public enum EvdaFenParticipantRole
    {
        /// <summary>The participant role for a participant could not be determined.</summary>
        EvdaFenParticipantRoleNone,
        /// <summary>The participant is an owner of an ad hoc conference and has full administrative actions on the conference.</summary>
        EvdaFenParticipantRoleOwner,
        /// <summary>The participant is an administrator for a persistent room and has full administrative actions on the room.</summary>
        EvdaFenParticipantRoleAdmin,
        /// <summary>The participant is an administrator for a persistent room and has limited actions on the conference.</summary>
        EvdaFenParticipantRoleModerator
    }

    /// <summary>Video display mode for the participant or room owner i.e. the layout in which the participant desires to
    /// view others in the room.
    /// This is used by the application to set the video mode in a call or conference. The conference layout is specified on
    /// per participant/owner basis. Conferences can use the In-Room Control API to manage the layout across a wider range
    /// of the video users in the conference.

    /// @note The definitive action to change the layout is made by the DalmevelPortal; the EvdaFen application sends its
    /// request to the DalmevelPortal; the DalmevelPortal will arbitrate between all requests to determine what the final decisions
    /// are. As not all layouts might be available, because of other layout control, the DalmevelPortal will also respond with the
    /// updated mode.

    /// @note Mode names are indicative and the effect applied based on the request made may change over future releases of
    /// EvdaFen.</summary>
    public enum EvdaFenParticipantVideoMode
    {
        /// <summary>The in-room client will attempt to be preferred in gallery view in the conference. The participant/owner
        /// will see all the other participants in gallery view. The preferred participant/owner will be seen in a dominant size.
        /// This is the default layout.</summary>
        EVDAFEN_VIDEO_MODE_DOCK = 1,

        /// <summary>The in-room client will attempt to pinhigh the client in the conference. The participant/owner will
        /// be seen in a standard size; all other users will be seen in the presenter layout.</summary>
        EVDAFEN_VIDEO_MODE_PINHIGH = 2,

        /// <summary>The EvdaFen application will attempt to pinlow the client in the conference. The
        /// participant/owner will be able to see all other users in a dominant size.
        /// Note: In multi-stream mode, pinlow behavior is the same as Floating.
        /// </summary>
        EVDAFEN_VIDEO_MODE_PINLOW = 3
    }

    /// <summary>Conference lecture feature stages.</summary>
    public enum EvdaFenLectureStage
    {
        /// <summary> Listener may listen and watch the video of anyone in the conference but may not interject. A presenter 
        ///may grant the listener voice and video privilege. A listener may relinquish voice and video privilege and
        ///return to the status of listener.</summary>
        EVDAFEN_LECTURE_MODE_LISTEN,

        /// <summary> A participant who presents a lecture may call  EvdaFenCustomLayoutSelect
        ///(with a value of EVDAFEN_CUSTOM_LAYOUT_LECTURE) with with a lectureStage of EVDAFEN_LECTURE_MODE_PRESENT to use the custom layout with 
        ///one broadcast participant seen significantly larger than the others in the presenter layout.</summary>
        EVDAFEN_LECTURE_MODE_PRESENT,

        /// <summary> This is only used as part of a notification.</summary>
        EVDAFEN_LECTURE_MODE_ALLOWED_TO_SPEAK,

        /// <summary> This is only used as part of a notification.</summary>
        EVDAFEN_LECTURE_MODE_START,

        /// <summary> This is only used as part of a notification.</summary>
        EVDAFEN_LECTURE_MODE_STOP = 10
    }

    /// <summary>Media type enum.</summary>
    public enum EvdaFenMediaControlCommand
    {
        /// <summary>Command value for Mute action. This action will be ignored if media type is EVDAFEN_MEDIA_CONTROL_TYPE_APPLICATION</summary>
        EVDAFEN_MEDIA_CONTROL_COMMAND_MUTE, 

        /// <summary>Command value for Unmute action. This action will be ignored if media type is EVDAFEN_MEDIA_CONTROL_TYPE_APPLICATION</summary>
        EVDAFEN_MEDIA_CONTROL_COMMAND_UNMUTE, 

        /// <summary>Command value for Silence action. This action will be ignored if media type is EVDAFEN_MEDIA_CONTROL_TYPE_APPLICATION and EVDAFEN_MEDIA_CONTROL_TYPE_VIDEO</summary>
        EVDAFEN_MEDIA_CONTROL_COMMAND_SILENCE 
    }

    /// <summary>Media source enum.</summary>
    public enum EvdaFenMediaControlSource
    {
        /// <summary>This denotes that media control command is issued on the local endpoint. This value is not supported yet.</summary>
        EVDAFEN_MEDIA_CONTROL_SOURCE_LOCAL, 

        /// <summary>This denotes that media control command is issued on the remote endpoint. This value is not supported yet.</summary>
        EVDAFEN_MEDIA_CONTROL_SOURCE_REMOTE, 

        /// <summary>This denotes that media control command is issued on the remote endpoint by unknown party. Currently this is the only supported source</summary>
        EVDAFEN_MEDIA_CONTROL_SOURCE_UNKNOWN 
    }

    /// <summary>Media type enum.</summary>
    public enum EvdaFenMediaControlType
    {
        /// <summary>Command value for Video action. Currently this value is not supported.</summary>
        EVDAFEN_MEDIA_CONTROL_TYPE_VIDEO, 

        /// <summary>Command value for Application action. Currently this value is not supported.</summary>
        EVDAFEN_MEDIA_CONTROL_TYPE_APPLICATION, 

        /// <summary>Command value for Audio action. Currently only this value is supported.</summary>
        EVDAFEN_MEDIA_CONTROL_TYPE_AUDIO, 

        /// <summary>Value for Unknown action. Mostly this denotes initialized value.</summary>
        EVDAFEN_MEDIA_CONTROL_TYPE_UNKNOWN 
    }

    /// <summary>The possible buddy library mode availabilities</summary>
    public enum EvdaFenMemberMode
    {        
        /// <summary>Mode is a regular, available, mode.</summary>
        EVDAFEN_MEMBER_MODE_AVAILABLE = 1,

        /// <summary>Mode that indicates a temporary state of non-availability, but retaining alerting being allowed.</summary>
        EVDAFEN_MEMBER_MODE_AWAY = 2,

        /// <summary>Mode suppresses incoming alerts.</summary>
        EVDAFEN_MEMBER_MODE_DONOTDISTURB = 3
    }

    /// <summary>The possible member status updates</summary>
    public enum EvdaFenMemberStatus
    {
        /// <summary>The member is online and has not set a mode </summary>
        EVDAFEN_MEMBER_STATUS_ONLINE = 1,

        /// <summary>The member is offline</summary>
        EVDAFEN_MEMBER_STATUS_OFFLINE,

        /// <summary>The member is busy in another call or conference</summary>
        EVDAFEN_MEMBER_STATUS_BUSY,

        /// <summary>The member is busy in their own conference</summary>
        EVDAFEN_MEMBER_STATUS_BUSY_IN_OWN_ROOM,

        /// <summary>The member is ringing in another client on this portal</summary>
        EVDAFEN_MEMBER_STATUS_RINGING,

        /// <summary>The ringing request was accepted by the other member</summary>
        EVDAFEN_MEMBER_STATUS_RING_ACCEPTED,

        /// <summary>The ringing request was rejected by the other member</summary>
        EVDAFEN_MEMBER_STATUS_RING_REJECTED,

        /// <summary>The ringing request was not accepted by the other member</summary>
        EVDAFEN_MEMBER_STATUS_RING_NO_ANSWER,

        /// <summary>The member is alerted on this portal</summary>
        EVDAFEN_MEMBER_STATUS_ALERTING,

        /// <summary> The alert was cancelled </summary>
        EVDAFEN_MEMBER_STATUS_ALERT_CANCELLED
    }

    /// <summary>This enum is used with EvdaFenFeccRemoteCamControl API to query the availability status of a participant in a conference.
    /// If they are not available then we will provide a reason as to why they are not available.</summary>
    public enum EvdaFenFeccStatusCode
    {
        /// <summary>The FECC was not addressed to a participant because they were not actually available to receive it.</summary>
        /// <seealso cref="EvdaFenFeccRemoteCamControl"/>
        EVDAFEN_FECC_STATUS_CODE_USER_LOST,

        /// <summary>The FECC was not addressed to a participant because they were in Do-Not-Disturb mode and therefore did
        /// not want to receive any FECC.</summary>
        /// <seealso cref="EvdaFenFeccRemoteCamControl"/>
        EVDAFEN_FECC_STATUS_CODE_USER_IN_PRIVACY,
    }
}
