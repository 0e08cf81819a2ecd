/*
 * Carries whether audio is allowed for a sender. The handler builds it from "audio" responses
 * (true) and "cancelaudio" responses (false).
 */
namespace Minolor.Common.Messaging.Actions
{
    public class AudioResponseMessage : MessageBase
    {
        public AudioResponseMessage(string sender,bool allow)
        {
            this.Allow = allow;
            this.Sender = sender;
        }

        public bool Allow { get; private set; }
        public string Sender { get; private set; }
    }
}
