/*
 * A ChannelMessage whose text is rebuilt from the source alone as "res;source;throwout;req", the
 * same text ActionsHelper.CreateThrowOutResponseMessage produces. The destination is passed only
 * to the base constructor.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class ThrowOutParticipantMessage : ChannelMessage
    {
        public ThrowOutParticipantMessage(string source,string destination)
            : base(string.Empty, source, destination)
        {

        }

        public override string Value
        {
            get
            {
                return string.Format("{0};{1};{2};{3}", "res", Source, "throwout", "req");
            }
        }
    }
}
