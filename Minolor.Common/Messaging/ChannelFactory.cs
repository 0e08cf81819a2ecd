/*
 * Builds, caches and tears down messaging channels, keyed by channel type in one static dictionary
 * that every method shares. The two Verify methods reuse an open cached channel, or else read the
 * first matching channel element from configuration. They then instantiate its handlers and
 * listener by reflection, fill in defaults, call CreateChannel in CreateNew mode and open the
 * result. CreateChannel stores each channel it builds, Exists and GetChannelIfExists read that
 * store, and KillChannels closes and empties it. The creating and teardown methods catch
 * exceptions, log them and return false or null where they return a value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging;

namespace Minolor.Common.Messaging
{
    public class ChannelFactory
    {
        /// <summary>
        /// Closes every stored non-null channel, then empties the store so later Verify calls build
        /// new ones. If a Close throws, the remaining channels are left unclosed, but the catch
        /// still clears the store and logs the error.
        /// </summary>
        public static void KillChannels()
        {
            try
            {
                foreach (var channel in _channels)
                {
                    if (channel.Value != null)
                        channel.Value.Close();
                }
                _channels.Clear();
            }
            catch (Exception ex)
            {
                _channels.Clear();
                Loggers.Log.SetException(99817, "CHANNEL_FACTORY_KILL_CHANNELS_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }

        }
        /// <summary>
        /// Returns true at once when the cached TCP channel is open; a cached but closed one falls
        /// through and is replaced. Returns false when no Network element is configured, the
        /// element is disabled, or any step throws.
        /// </summary>
        public static bool VerifyTcpIntegrationChannel()
        {
            try
            {

                var existingTcpChannel = GetChannelIfExists(ChannelTypes.TcpChannel);
                if (existingTcpChannel != null)
                {
                    if (existingTcpChannel.IsOpen)
                    {
                        Log.LogManager.Instance.LogInfo(new Log.LogData("core", "کانال tcp قبلا ساخته شده است"));
                        Loggers.Log.SetInfolog(1001, "tcp Channel is exist", WhoisLog.Support, CategoryLog.Rabbit_MQ, "tcp Channel is exist");
                        return true;
                    }
                }
                // Only the first Network element is used; any later ones are ignored.
                var tcpChannelElement = Minolor.Configuration.ConfigurationManager.GetChannels().FirstOrDefault(c => c.ChannelType == Minolor.Configuration.ChannelType.Network);
                if (tcpChannelElement == null || !tcpChannelElement.Enable)
                    return false;

                TcpChannelOptions options = null;
                IMessageListener listener = null;
                List<IMessageHandler> handlers = new List<IMessageHandler>();
                if (tcpChannelElement.Handlers != null)
                {
                    foreach (Minolor.Configuration.ChannelMessageHandlerElement handlerElement in tcpChannelElement.Handlers)
                    {
                        // Null types and types not implementing IMessageHandler are skipped
                        // silently; the rest need a public parameterless constructor, or
                        // CreateInstance throws and the method returns false.
                        if (handlerElement.HandlerType != null && typeof(IMessageHandler).IsAssignableFrom(handlerElement.HandlerType))
                        {
                            handlers.Add((IMessageHandler)Activator.CreateInstance(handlerElement.HandlerType));
                        }
                    }
                }

                // A configured listener type is constructed with the handler list as its argument;
                // without one, the default ChannelMessageListener is used further down.
                if (tcpChannelElement.ListenerType != null && typeof(IMessageListener).IsAssignableFrom(tcpChannelElement.ListenerType))
                    listener = (IMessageListener)Activator.CreateInstance(tcpChannelElement.ListenerType, handlers);

                var tcpHostUri = string.Empty;
                var inputPortNumber = string.Empty;
                var outputPortNumber = string.Empty;
                // Zero ports and empty hosts on the NetChannelElement fall back to built-in
                // values.
                var typedTcpChannelItem = tcpChannelElement as Minolor.Configuration.Elements.NetChannelElement;
                var myportNumber = typedTcpChannelItem.PortNumber == 0 ? 8986 : typedTcpChannelItem.PortNumber;
                tcpHostUri = string.IsNullOrEmpty(typedTcpChannelItem.HostUri) ? "127.0.0.1" : typedTcpChannelItem.HostUri;
                var outputIp = string.IsNullOrEmpty(typedTcpChannelItem.DestinationUri) ? "127.0.0.1" : typedTcpChannelItem.DestinationUri;
                var outputPort = typedTcpChannelItem.DestinationPort == 0 ? 34568 : typedTcpChannelItem.DestinationPort;
                options = new TcpChannelOptions(myportNumber, tcpHostUri, inputPortNumber, outputPortNumber, $"{outputIp}:{outputPort}");
                if (listener == null)
                    listener = new ChannelMessageListener(handlers);

                // CreateNew overwrites any cached TCP channel, including a closed one found above,
                // before Open is called.
                CreateChannel(ChannelTypes.TcpChannel, ChannelCreationMode.CreateNew, options, listener).Open();
                return true;
            }
            catch (Exception ex)
            {
                Loggers.Log.SetException(99624, "CORE_CREATE_TCP_CHANNEL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }

        }
        /// <summary>
        /// Follows the TCP flow for the RabbitMQ element. Connection settings come from the
        /// Provider setting, and two option values come from the current session.
        /// </summary>
        public static bool VerifyRabbitMQChannel()
        {
            try
            {
                var existingRabbitChannel = GetChannelIfExists(ChannelTypes.RabbitMQ);
                if (existingRabbitChannel != null)
                {
                    if (existingRabbitChannel.IsOpen)
                    {
                        Loggers.Log.SetException(99625, "CORE_CREATE_RABBITMQ_CHANNEL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Rabbit_MQ, $"RabbitMQ channel is already created.");
                        Log.LogManager.Instance.LogError(new Log.LogData("core", "کانال ربیط ام کیو قبلا ساخته شده است و قابل استفاده می باشد"));
                        return true;
                    }
                }

                var rabbitChannelElement = Minolor.Configuration.ConfigurationManager.GetChannels().FirstOrDefault(c => c.ChannelType == Minolor.Configuration.ChannelType.RabbitMQ);
                // A missing or disabled element is logged and reported as false without throwing.
                if (rabbitChannelElement == null || !rabbitChannelElement.Enable)
                {
                    Loggers.Log.SetException(99625, "CORE_CREATE_RABBITMQ_CHANNEL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Rabbit_MQ, $"RabbitMQ channel is disabled.");
                    Log.LogManager.Instance.LogError(new Log.LogData("core", "کانال ربیط ام کیو غیر فعال است. لطفا فایل پیکربندی را بررسی کنید"));
                    return false;
                }


                RabbitMQChannelOptions options = null;
                IMessageListener listener = null;
                List<IMessageHandler> handlers = new List<IMessageHandler>();
                if (rabbitChannelElement.Handlers != null)
                {
                    foreach (Minolor.Configuration.ChannelMessageHandlerElement handlerElement in rabbitChannelElement.Handlers)
                    {
                        if (handlerElement.HandlerType != null && typeof(IMessageHandler).IsAssignableFrom(handlerElement.HandlerType))
                        {
                            handlers.Add((IMessageHandler)Activator.CreateInstance(handlerElement.HandlerType));
                        }
                    }
                }

                if (rabbitChannelElement.ListenerType != null && typeof(IMessageListener).IsAssignableFrom(rabbitChannelElement.ListenerType))
                    listener = (IMessageListener)Activator.CreateInstance(rabbitChannelElement.ListenerType, handlers);

                var port = 0;
                var hostName = string.Empty;
                var userName = string.Empty;
                var password = string.Empty;
                var typedRabbitMQChannelItem = rabbitChannelElement as Minolor.Configuration.Elements.RabbitMQChannelElement;
                // Provider is lowercased, so "Custom" also matches. "default" and any unrecognised
                // value share the built-in settings; only "custom" reads host, port and
                // credentials from the element. A null Provider throws and ends in the catch.
                switch (typedRabbitMQChannelItem.Provider.ToLower())
                {
                    case "default":
                    default:
                        port = 5672;
                        userName = "mq-user";
                        password = "YOUR_RABBITMQ_PASSWORD";
                       hostName = "mq.example";
                        break;
                    case "custom":
                        hostName = typedRabbitMQChannelItem.HostUri;
                        port = typedRabbitMQChannelItem.PortNumber;
                        userName = typedRabbitMQChannelItem.UserName;
                        password = typedRabbitMQChannelItem.Password;
                        break;
                }

                // Both session values are parsed as long, which drops leading zeros and throws
                // when a value is missing or non-numeric. Example: AreaCode "1" and mobile
                // "0012345" give "1-12345", which is 7 characters long, so the check below rejects
                // it.
                string mobileNumber = $"{long.Parse(Minolor.Common.Context.ClientContext.Current.Session["AreaCode"].ToString())}-{long.Parse(Minolor.Common.Context.ClientContext.Current.Session["mobile"].ToString()) }";
                if (mobileNumber.Length < 8 || mobileNumber.Length > 18)
                {
                    Log.LogManager.Instance.LogInfo(new Log.LogData("mailmanager", string.Format("اجرا کننده : {0} - پارامتر : {1} - پیام : شماره موبایل {2} صحیح نمی باشد.", "CannelFactory , VerifyRabbitMQChannel ", "Empty", mobileNumber)));
                    throw new Exception("شماره موبایل دارای طول مناسب نمی باشد");
                }
                // The same session-derived string fills two option parameters.
                options = new RabbitMQChannelOptions(port, hostName, userName, password, typedRabbitMQChannelItem.AutoDelete, mobileNumber, mobileNumber, typedRabbitMQChannelItem.SslEnabled, typedRabbitMQChannelItem.SslType, typedRabbitMQChannelItem.SslSubject);
                if (listener == null)
                    listener = new ChannelMessageListener(handlers);

                // As in the TCP path, CreateNew replaces any stored RabbitMQ channel before it is
                // opened.
                CreateChannel(ChannelTypes.RabbitMQ, ChannelCreationMode.CreateNew, options, listener).Open();
                return true;
            }

            catch (Exception ex)
            {
                Loggers.Log.SetException(99625, "CORE_CREATE_RABBITMQ_CHANNEL_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;

            }

        }
        /// <summary>
        /// Holds at most one channel per type; CreateChannel writes it and KillChannels empties it.
        /// </summary>
        static ConcurrentDictionary<ChannelTypes, IChannel> _channels = new ConcurrentDictionary<ChannelTypes, IChannel>();

        /// <summary>
        /// Reports only whether an entry is stored, not whether that channel is open.
        /// </summary>
        public static bool Exists(ChannelTypes channelType)
        {
            return _channels.ContainsKey(channelType);
        }


        /// <summary>
        /// Returns the stored channel, or null when none is stored; it does not check whether the
        /// channel is open.
        /// </summary>
        public static IChannel GetChannelIfExists(ChannelTypes channelType)
        {
            if (_channels.ContainsKey(channelType))
                return _channels[channelType];

            return null;
        }
        /// <summary>
        /// Finds the channel element by exact Name and builds base ChannelOptions from its port,
        /// host and credentials, then delegates to the options overload. SingleOrDefault throws if
        /// two elements share the name; that case, like a missing name, is logged and yields null.
        /// </summary>
        public static IChannel CreateChannel(ChannelTypes channelType, ChannelCreationMode mode, string configuration, IMessageListener listener)
        {
            try
            {
                var channelElement = Minolor.Configuration.ConfigurationManager.GetChannels().SingleOrDefault(c => c.Name.Equals(configuration));
                if (channelElement == null)
                    throw new InvalidOperationException("configuration element not found!");

                ChannelOptions options = new ChannelOptions(channelElement.PortNumber, channelElement.HostUri, channelElement.UserName, channelElement.Password);
                return CreateChannel(channelType, mode, options, listener);
            }
            catch (Exception ex)
            {
                Loggers.Log.SetException(99816, "CHANNEL_FACTORY_CREATION_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return null;
            }
        }
        /// <summary>
        /// CreateNew builds a new channel for a known type and overwrites the stored entry without
        /// closing the old one. Any other mode returns the stored channel if there is one, and
        /// otherwise builds and stores a new one. Options are cast with as, so options of another
        /// subtype reach the constructor as null. An unknown type yields null and stores nothing.
        /// </summary>
        public static IChannel CreateChannel(ChannelTypes channelType, ChannelCreationMode mode, ChannelOptions channelOptions, IMessageListener listener)
        {
            try
            {
                IChannel channel = null;
                if (mode == ChannelCreationMode.CreateNew)
                {
                    switch (channelType)
                    {
                        case ChannelTypes.RabbitMQ:
                            channel = new RabbitMQChannel(channelOptions as RabbitMQChannelOptions, listener);
                            break;
                        case ChannelTypes.TcpChannel:
                            channel = new TcpChannel(channelOptions as TcpChannelOptions, listener);
                            break;
                    }
                }
                else
                {
                    if (_channels.ContainsKey(channelType))
                        return _channels[channelType];
                    else
                    {
                        switch (channelType)
                        {
                            case ChannelTypes.RabbitMQ:
                                channel = new RabbitMQChannel(channelOptions as RabbitMQChannelOptions, listener);
                                break;
                            case ChannelTypes.TcpChannel:
                                channel = new TcpChannel(channelOptions as TcpChannelOptions, listener);
                                break;
                        }
                    }
                }

                if (channel != null)
                    _channels[channelType] = channel;

                return channel;
            }
            catch (Exception ex)
            {
                Loggers.Log.SetException(99816, "CHANNEL_FACTORY_CREATION_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return null;
            }
        }
    }

}
