/*
 * Carries a target screen id and a window rectangle (top, left, width and height) on top of the
 * shared request header. The coordinate properties are declared int?, but the constructor takes
 * plain int, so an instance built here always has all four set.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class MoveApplicationMessage : NetworkChannelMessage
    {
        public MoveApplicationMessage(string requestId, string callerType, string date, string terminalCode, string screenId, int top, int left, int width, int height)
            : base(requestId, callerType, date, terminalCode)
        {
            Top = top;
            Left = left;
            Width = width;
            Height = height;
            ScreenId = screenId;
        }

        public int? Top
        {
            get;
            private set;
        }

        public int? Left
        {
            get;
            private set;
        }

        public int? Width
        {
            get;
            private set;
        }

        public int? Height
        {
            get;
            private set;
        }

        public string ScreenId
        {
            get;
            private set;
        }
    }
}
