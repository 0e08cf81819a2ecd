/*
 * Carries no data. The handler publishes it for a "callme" request and does not pass the source
 * along.
 */
namespace Minolor.Common.Messaging.Actions
{
    public class CallMeRequestMessage : MessageBase
    {
    }
}
