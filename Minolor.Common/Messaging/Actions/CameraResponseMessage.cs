/*
 * Carries whether a sender may capture video. The handler builds it from "video" responses (true)
 * and "cancelvideo" responses (false).
 */
namespace Minolor.Common.Messaging.Actions
{
    public class CameraResponseMessage : MessageBase
    {
        public CameraResponseMessage(string sender,bool canCapture)
        {
            Sender = sender;
            CanCapture = canCapture;
        }

        public string Sender { get; private set; }
        public bool CanCapture { get; private set; }
    }
}
