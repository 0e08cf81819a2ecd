namespace Minolor.Configuration
{
    /// <summary>
    /// Channel type
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// rabbitMQ channel
        /// </summary>
        RabbitMQ = 1,
        
        /// <summary>
        /// network channel
        /// </summary>
        Network = 2
    }
}
