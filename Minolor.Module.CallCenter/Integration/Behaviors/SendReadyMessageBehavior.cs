/*
 * Sends a single state report over the TCP channel, but only when one already exists. The report
 * is a getstate entry marking success, state ready, an empty helper and the current local time. It
 * is converted to JSON with "-1" as its first argument and sent to the channel's configured
 * destination.
 */
using System;
using System.Collections.Generic;
using Minolor.Common;
using Minolor.Common.Messaging;
using Minolor.Common.Patterns;
using Minolor.Common.Network;

namespace Minolor.Module.CallCenter.Integration.Behaviors
{
    public class SendReadyMessageBehavior : IStrategy
    {
        #region Implementation of IStrategy
        public void Do()
        {
            // A null result sends nothing; the direct cast throws InvalidCastException if the
            // channel found is not a TcpChannel.
            var channel = (TcpChannel)ChannelFactory.GetChannelIfExists(ChannelTypes.TcpChannel);
            if (channel != null)
            {
                Dictionary<string, Dictionary<string, string>> msg = new Dictionary<string, Dictionary<string, string>>();
                Dictionary<string, string> msgIn = new Dictionary<string, string>();
                msgIn.Add("success", "true");
                msgIn.Add("state", "ready");
                msgIn.Add("helper", "");
                // Fourteen digits with no separators: four-digit year, month, day, 24-hour hour,
                // minute and second.
                msgIn.Add("start", DateTime.Now.ToString("yyyyMMddHHmmss"));
                msg.Add("getstate", msgIn);

                var message = TransmissionManager.ParseSelvotiaMessageToJson("-1", msg);
                            channel.SendMessage(new ChannelMessage(message, string.Empty, channel.Options.DestinationUri));
            }
        }

        public bool CanDo()
        {
            return true;
        }
        #endregion
    }
}
