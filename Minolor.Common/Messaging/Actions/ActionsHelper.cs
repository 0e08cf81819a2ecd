/*
 * Builds the semicolon-separated text commands for a conference, in the format that
 * ConferenceMessageHandler splits back apart. Every message has the shape kind;source;action;req
 * followed by optional extra fields, where kind is "res" or "req". Each public method fixes an
 * action keyword and any extras, then hands off to one of the two private builders. Extras are
 * appended as given, so a value that contains ';' would be read as more than one field by the
 * receiving side.
 */
using System.Linq;

namespace Minolor.Common.Messaging.Actions
{
    public static class ActionsHelper
    {
        /// <summary>
        /// Builds "res;source;action;req" and then appends each extra after its own ';'. For
        /// example, source "u1", action "waitinglist" and extra "3" give
        /// "res;u1;waitinglist;req;3". When extras is null or empty, the four-field base is
        /// returned as is.
        /// </summary>
        private static string CreateResponseMessage(string source, string action, params string[] extra)
        {
            string baseMessage = string.Format("{0};{1};{2};{3}", "res", source, action, "req");

            if (extra != null && extra.Any())
            {
                foreach (var item in extra)
                    baseMessage += ";" + item;
            }

            return baseMessage;
        }

        /// <summary>
        /// Uses the same layout with "req" in the first field. In both builders the fourth field is
        /// the literal "req", and the handler reads extras starting at index 4.
        /// </summary>
        private static string CreateRequestMessage(string source, string action, params string[] extra)
        {
            string baseMessage = string.Format("{0};{1};{2};{3}", "req", source, action, "req");

            if (extra != null && extra.Any())
            {
                foreach (var item in extra)
                    baseMessage += ";" + item;
            }

            return baseMessage;
        }

        /// <summary>
        /// The count goes out as field 4. The handler reads it back with int.Parse and uses 0 if
        /// parsing fails.
        /// </summary>
        public static string CreateWaitingListResponseMessage(string source, int count)
        {
            return CreateResponseMessage(source, "waitinglist", count.ToString());
        }

        public static string CreateThrowOutResponseMessage(string source)
        {
            return CreateResponseMessage(source, "throwout");
        }

        public static string CreateTalkRequestMessage(string source)
        {
            return CreateRequestMessage(source, "talk");
        }

        public static string CreateTalkResponseMessage(string source)
        {
            return CreateResponseMessage(source, "talk");
        }

        public static string CreateCancelTalkRequestMessage(string source)
        {
            return CreateRequestMessage(source, "canceltalk");
        }

        public static string CreateCancelTalkResponseMessage(string source)
        {
            return CreateResponseMessage(source, "canceltalk");
        }

        public static string CreateAllowAudioResponseMessage(string source)
        {
            return CreateResponseMessage(source, "audio");
        }

        public static string CreateDisAllowAudioResponseMessage(string source)
        {
            return CreateResponseMessage(source, "cancelaudio");
        }

        public static string CreateAllowCameraResponseMessage(string source)
        {
            return CreateResponseMessage(source, "video");
        }

        public static string CreateDisAllowCameraResponseMessage(string source)
        {
            return CreateResponseMessage(source, "cancelvideo");
        }

        public static string CreateAllowRecordResponseMessage(string source)
        {
            return CreateResponseMessage(source, "record");
        }

        public static string CreateDisAllowRecordResponseMessage(string source)
        {
            return CreateResponseMessage(source, "cancelrecord");
        }

        public static string CreateAllowShareResponseMessage(string source)
        {
            return CreateResponseMessage(source, "share");
        }

        public static string CreateDisAllowShareResponseMessage(string source)
        {
            return CreateResponseMessage(source, "cancelshare");
        }

        public static string CreateHandCountRequestMessage(string source, int requestCount)
        {
            return CreateRequestMessage(source, "handcount", requestCount.ToString());
        }

        /// <summary>
        /// Sent under the action "permission". The handler reads the permission string character by
        /// character: four flag characters ('1' means granted), then a status digit, as in "10112".
        /// </summary>
        public static string CreateHandCountResponseMessage(string source, string permission)
        {
            return CreateResponseMessage(source, "permission", permission);
        }

        /// <summary>
        /// Non-empty options are joined with commas and the trailing comma is dropped. Options "a",
        /// "", "b" give "req;source;vote;req;1;question;a,b". The handler decodes field 5 from
        /// Base64 UTF-8, so the question is expected to arrive already encoded.
        /// </summary>
        public static string CreateTestVoteRequestMessage(string source, string question, params string[] options)
        {
            string optionsSTR = string.Empty;

            foreach (var item in options)
            {
                if (!string.IsNullOrEmpty(item))
                    optionsSTR += item + ",";
            }

            optionsSTR = optionsSTR.Remove(optionsSTR.Length - 1);

            return CreateRequestMessage(source, "vote", "1", question, optionsSTR);
        }

        /// <summary>
        /// "0" marks a descriptive vote. No options field follows, and the handler leaves the
        /// options null.
        /// </summary>
        public static string CreateDescriptiveVoteRequestMessage(string source, string question)
        {
            return CreateRequestMessage(source, "vote", "0", question);
        }

        /// <summary>
        /// splitedAnswer is a comma-joined list of choices, which the handler splits back into
        /// separate answers.
        /// </summary>
        public static string CreateTestVoteReplyResponseMessage(string source, string splitedAnswer)
        {
            return CreateResponseMessage(source, "voter", "1", splitedAnswer);
        }

        /// <summary>
        /// A descriptive reply travels as one answer field, and the handler does not split it.
        /// </summary>
        public static string CreateDescriptiveVoteReplyResponseMessage(string source, string answer)
        {
            return CreateResponseMessage(source, "voter", "0", answer);
        }

        public static string CreateHelloResponseMessage(string source)
        {
            return CreateResponseMessage(source, "hello");
        }

        public static string CreateByeResponseMessage(string source)
        {
            return CreateResponseMessage(source, "bye");
        }

        public static string CreateCancelVoteResponseMessage(string source)
        {
            return CreateResponseMessage(source, "cancelvote");
        }

        public static string CreateInviteParticipantRequestMessage(string source, string roomIdentifier, string displayName)
        {
            return CreateRequestMessage(source, "inviteoc", roomIdentifier, displayName);
        }

        public static string CreateCallmeRequestMessage(string source)
        {
            return CreateRequestMessage(source, "callme");
        }

        /// <summary>
        /// The sender name becomes field 4 and the message field 5. The handler decodes field 5
        /// from Base64 UTF-8 and uses "error" if decoding fails, so the message is expected to
        /// arrive already encoded.
        /// </summary>
        public static string CreatePrivateResponseMessage(string source, string senderName, string message)
        {
            return CreateResponseMessage(source, "pvm", senderName, message);
        }

        public static string CreatePublicChatResponseMssage(string source, string senderName, string message)
        {
            // Same layout as the private variant, but under the action "pbm".
            return CreateResponseMessage(source, "pbm", senderName, message);
        }
    }
}
