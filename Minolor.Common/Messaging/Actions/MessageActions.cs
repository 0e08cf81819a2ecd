/*
 * String constants for a text protocol: action names, framing symbols and format strings whose
 * fields are joined by semicolons. Each format starts with "req" or "res", then the first
 * placeholder, then the action name, and some formats add more placeholders after that. The
 * formats hold their action names as literal text, so renaming an action constant leaves the
 * formats unchanged.
 */
namespace Minolor.Common.Messaging.Actions
{
    public static class MessageActions
    {
        /// <summary>
        /// The start and end symbols are each four repeated characters.
        /// </summary>
        public const string NETWORK_CHANNEL_SELVOTIA_END_MESSAGE_SIMBOLE = "$$$$";
        public const string NETWORK_CHANNEL_SELVOTIA_START_MESSAGE_SIMBOLE = "@@@@";
        public const string NETWORK_CHANNEL_KILL_ACTION = "kill";
        public const string NETWORK_CHANNEL_SHOW_ACTION = "show";
        public const string NETWORK_CHANNEL_HIDE_ACTION = "hide";
        public const string NETWORK_CHANNEL_MOVE_ACTION = "move";
        public const string NETWORK_CHANNEL_BEREADY_ACTION = "beready";
        public const string NETWORK_CHANNEL_CONNECT_ACTION = "connect";
        public const string NETWORK_CHANNEL_GETSTATE_ACTION = "getstate";
        public const string NETWORK_CHANNEL_DISCONNECT_ACTION = "disconnect";

        /// <summary>
        /// Reject and answer are sub-actions that go with the ring action.
        /// </summary>
        public const string CALL_STATE_JOIN_ACTION = "join";
        public const string CALL_STATE_RING_ACTION = "ring";
        public const string CALL_STATE_STATUS_ACTION = "status";
        public const string CALL_STATE_RING_REJECT_SUBACTION_ACTION = "reject";
        public const string CALL_STATE_RING_ANSWER_SUBACTION_ACTION = "answer";

        /// <summary>
        /// Field separator; it matches the semicolons already written into each format string
        /// below.
        /// </summary>
        public const string ACTION_SPLITER = ";";
        public const string RESPONSE_BYE_ACTION = "bye";
        public const string REQUEST_VOTE_ACTION = "vote";
        public const string REQUEST_TALK_ACTION = "talk";
        public const string REQUEST_VIDEO_ACTION = "video";
        public const string RESPONSE_HELLO_ACTION = "hello";
        public const string RESPONSE_AUDIO_ACTION = "audio";
        /// <summary>
        /// Same text as REQUEST_VIDEO_ACTION, so only the req or res field tells a video request
        /// from a video response.
        /// </summary>
        public const string RESPONSE_VIDEO_ACTION = "video";
        public const string RESPONSE_SHARE_ACTION = "share";
        public const string BROASCAST_MESSAGE_ACTION = "msg";
        public const string REQUEST_CALL_ME_ACTION = "callme";
        public const string RESPONSE_RECORD_ACTION = "record";

        public const string ACTION_REQUEST_IDENTIFIER = "req";
        public const string PUBLIC_CHAT_MESSAGE_ACTION = "pbm";
        public const string ACTION_RESPONSE_IDENTIFIER = "res";
        public const string PRIVATE_CHAT_MESSAGE_ACTION = "pvm";

        /// <summary>
        /// Example: string.Format with "42" gives "req;42;talk;reqId", four fields split by
        /// ACTION_SPLITER.
        /// </summary>
        public const string ACTION_SEND_TALK_REQUEST_FORMAT = "req;{0};talk;reqId";
        public const string BROADCAST_MESSAGE_ACTION_FORMAT = "res;{0};msg;reqId;{1}";
        public const string PRIVATE_CHAT_MESSAGE_ACTION_FORMAT = "res;{0};pvm;reqId;{1}";
        public const string ACTION_SEND_CANCEL_TALK_REQUEST_FORMAT = "req;{0};canceltalk;reqId";

        public const string REQUEST_WHO_IS_ADMIN_ACTION = "wia";
        public const string WHO_IS_ADMIN_REQUEST_FORMAT = "req;{0};wia;reqId";
        public const string WHO_IS_ADMIN_RESPONSE_FORMAT = "res;{0};wia;reqId;{1}";

        public const string RESPONSE_VOTE_REPLY_ACTION = "voter";
        /// <summary>
        /// Vote formats put the literal "req" in the fourth field where others use "reqId", and
        /// take three arguments; with "7", "a" and "b" the request reads "req;7;vote;req;a;b".
        /// </summary>
        public const string VOTE_REQUEST_ACTION_FORMAT = "req;{0};vote;req;{1};{2}";
        public const string RESPONSE_CANCEL_VOTE_ACTION = "cancelvote";
        public const string VOTE_RESPONSE_ACTION_FORMAT = "res;{0};voter;req;{1};{2}";

        public const string RESPONSE_GROUP_CHANGED_ACTION = "gpc";

        public const string REQUEST_HAND_COUNT_ACTION = "handcount";

        public const string RESPONSE_HAND_COUNT_ACTION = "permission";

        public const string REQUEST_CANCEL_TALK_ACTION = "canceltalk";
        public const string REQUEST_CANCEL_VIDEO_ACTION = "cancelvideo";

        /// <summary>
        /// Has the same text as REQUEST_CANCEL_VIDEO_ACTION.
        /// </summary>
        public const string RESPONSE_CANCEL_VIDEO_ACTION = "cancelvideo";
        public const string RESPONSE_CANCEL_SHARE_ACTION = "cancelshare";
        public const string RESPONSE_CANCEL_AUDIO_ACTION = "cancelaudio";


        public const string RESPONSE_WAITING_LIST_ACTION = "waitinglist";
        public const string REQUEST_INVITE_PARTICIPANT_ACTION = "inviteoc";

        public const string RESPONSE_CANCEL_RECORD_ACTION = "cancelrecord";
        
        public const string RESPONSE_THROW_OUT_PARTICIPANT_ACTION = "throwout";
        public const string RESPONSE_VOTE_REPLY_DESCRIPTIVE_ACTION = "votedes";
        public const string VOTE_DESCRIPTIVE_RESPONSE_ACTION_FORMAT = "res;{0};votedes;req;{1};{2}";
    }
}
