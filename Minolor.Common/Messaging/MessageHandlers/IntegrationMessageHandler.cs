/*
 * Recognizes integration-channel messages framed by "@@@@" at the start and "$$$$" at the end,
 * logs them, and turns their JSON command list into application messages. Handle claims a framed
 * message by returning true and hands it to HandleSelvotiaMessageRequest, while any other message
 * returns false. The helper reads the shared id, caller type, date and terminal code once and
 * builds one NetworkChannelMessage per recognized command title. It then publishes them in order
 * through the event aggregator. Parse or conversion failures are logged with code 96004 and
 * swallowed, so a failure before the publish loop publishes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Minolor.Common.Event;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging.Actions;
using Newtonsoft.Json.Linq;
using Minolor.Common.Formatters;
using Minolor.Common.Formatters.Json;
using Minolor.Common.Log;

namespace Minolor.Common.Messaging.MessageHandlers
{
    /// <summary>
    /// IntegrationMessageHandler
    /// </summary>
    public class IntegrationMessageHandler : MessageHandlerBase
    {
        /// <summary>
        /// Handles the specified message.
        /// </summary>
        /// <param name="message">The message.</param>
        protected override bool Handle(IMessage message)
        {
            // Both markers must be present; a message with only one of them is left for other
            // handlers.
            if (message.Value.StartsWith("@@@@") && message.Value.EndsWith("$$$$"))
            {
                LogManager.Instance.LogInfo(new LogData("vbs", string.Format("Message Received From Integration Channel : {0}", message.Value)));
                Loggers.Log.SetInfolog(11111,string.Format("Message Received From Integration Channel : {0}", message.Value),WhoisLog.Support,CategoryLog.Information,string.Format("Message Received From Integration Channel : {0}", message.Value));
                HandleSelvotiaMessageRequest(message);
                // True is returned for every framed message, even when parsing later fails,
                // because the helper catches its own exceptions.
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Handles the Terminal message request.
        /// </summary>
        /// <param name="message">The message.</param>
        private void HandleSelvotiaMessageRequest(IMessage message)
        {
            try
            {
                
                // Read as dynamic so the JSON fields below are accessed by property name.
                dynamic jo = message.Convert<JObject>(new SelvotiaJsonMessageFormatter());

                List<NetworkChannelMessage> applicationMessageList = new List<NetworkChannelMessage>();

                // These header values are copied into every message built for this request.
                string Id = jo.id;
                string CallerType = jo.callertype;
                string Date = jo.date;
                string TerminalCode = jo.terminalcode;

                // Commands are handled in list order; a title matching no case falls through the
                // switch and adds nothing.
                foreach (dynamic command in jo.commandcodelist)
                {
                    string title = command.title;

                    switch (title)
                    {
                        case "show":
                            {
                                // Show and hide build the same message type and differ only in the
                                // last flag: false for show, true for hide.
                                applicationMessageList.Add(new ShowApplicationMessage(Id, CallerType, Date, TerminalCode,false));
                                break;
                            }
                        case "hide":
                            {
                                applicationMessageList.Add(new ShowApplicationMessage(Id, CallerType, Date, TerminalCode, true));
                                break;
                            }
                        case "connect":
                            {
                                // Connect and disconnect likewise share a type, with true for
                                // connect and false for disconnect.
                                applicationMessageList.Add(new ConnectionApplicationMessage(Id, CallerType, Date, TerminalCode,true));
                                break;
                            }
                        case "disconnect":
                            {
                                applicationMessageList.Add(new ConnectionApplicationMessage(Id, CallerType, Date, TerminalCode,false));
                                break;
                            }
                        case "kill":
                            {
                                applicationMessageList.Add(new KillApplicationMessage(Id, CallerType, Date, TerminalCode));
                                break;
                            }
                        case "move":
                            {
                                // The monitor id stays empty unless the command's parameters hold
                                // a monitorid value.
                                string monitorId = string.Empty;

                                if ((string)command.parameters["monitorid"] != null)
                                {
                                    monitorId = command.parameters["monitorid"];
                                }

                                int top = 0;
                                int left = 0;
                                int width = 0;
                                int height = 0;


                                // Each coordinate defaults to 0 when absent. Present values go
                                // through ToString and int.Parse, so 12 or "12" both give 12, but
                                // 12.5 throws FormatException, which drops the whole request.
                                if (command.top != null)
                                {
                                    top = int.Parse(command.top.ToString());  
                                }

                                if (command.left != null)
                                {
                                    left = int.Parse(command.left.ToString()); 
                                }

                                if (command.width != null)
                                {
                                    width = int.Parse(command.width.ToString());  
                                }

                                if (command.height != null)
                                {
                                    height = int.Parse(command.height.ToString()); 
                                }

                                applicationMessageList.Add(new MoveApplicationMessage(Id, CallerType, Date, TerminalCode, monitorId, top, left, width, height));

                                break;
                            }
                        case "getstate":
                            {
                                applicationMessageList.Add(new GetStateApplicationMessage(Id, CallerType, Date, TerminalCode));
                                break;
                            }
                        case "beready":
                            {
                                applicationMessageList.Add(new BeReadyApplicationMessage(Id, CallerType, Date, TerminalCode));
                                break;
                            }
                    }
                }

                // Publishing starts only after every command has been parsed, so one bad command
                // stops all messages of the request.
                if (applicationMessageList.Any())
                {
                    foreach (var applicationMessage in applicationMessageList)
                    {
                        // Each message is published separately on the
                        // CompositeMessage<NetworkChannelMessage> event, in the order its command
                        // appeared.
                        EventAggregatorManager.Current.GetEvent<CompositeMessage<NetworkChannelMessage>>()
                            .Publish(applicationMessage);
                    }
                }
                

            }
            catch (Exception ex)
            {
                // The exception's message and stack trace are logged and not rethrown.
                Loggers.Log.SetException(96004, "CHANNEL_SYSTEM_PARSE_INTEGRATION_MESSAGE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }
    }

}
