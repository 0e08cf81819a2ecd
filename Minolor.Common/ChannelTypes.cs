/*
 * Two channel kinds numbered from 1, so the default value 0 matches neither.
 */
namespace Minolor.Common
{
    public enum ChannelTypes
    {
        RabbitMQ = 1,
        TcpChannel = 2
    }
}
