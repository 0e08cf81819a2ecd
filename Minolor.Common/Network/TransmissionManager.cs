/*
 * Sends text over TCP and builds the framed command message that is sent. The SendMessage
 * overloads chain from a host string to an endpoint, then to UTF-8 encoding, then to the method
 * that connects, writes the encoded bytes once and closes. Connection and other failures are
 * logged under separate codes and returned as false. ParseSelvotiaMessageToJson turns a nested
 * dictionary of titles and parameters into a JSON-like list wrapped between "@@@@" and "$$$$".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

using Minolor.Common.Loggers;
using Minolor.Common.Log;

namespace Minolor.Common.Network
{
    public static class TransmissionManager
    {
        /// <summary>
        /// host must be a literal IP address. IPAddress.Parse throws FormatException for a host
        /// name, and IPEndPoint rejects an out-of-range port. Both happen before any try block, so
        /// the caller gets the exception instead of false.
        /// </summary>
        public static bool SendMessage(string host, int portNumber, string message)
        {
            Loggers.Log.SetInfolog(11111, "start send Message", WhoisLog.Support, CategoryLog.Information, "start send Message");
            return SendMessage(new IPEndPoint(IPAddress.Parse(host), portNumber), message);
        }

        /// <summary>
        /// Messages sent without an explicit encoding go out as UTF-8.
        /// </summary>
        public static bool SendMessage(IPEndPoint endPoint, string message)
        {
            return SendMessage(endPoint, message, Encoding.UTF8);
        }

        public static bool SendMessage(IPEndPoint endPoint, string message, Encoding encoding)
        {
            try
            {
                LogManager.Instance.LogInfo(new LogData("vbs", string.Format("start sending message to VTM, ({0})", message)));
                Loggers.Log.SetException(11111, string.Format("start sending message to VTM, ({0})", message), WhoisLog.Support, CategoryLog.Information,
                                 string.Format("start sending message to VTM, ({0})", message), null);
                var client = new TcpClient();

                try
                {
                    // A failed connect is logged under 96602 and returns false at once; failures
                    // after connecting reach the outer catch and are logged under 96601.
                    client.Connect(endPoint);
                }
                catch (System.Exception ex)
                {
                    client = null;
                    Loggers.Log.SetException(96602, "NETWORK_MANAGER_SEND_MESSAGE_CONNECTION_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                    return false;
                }

                if (client.Connected)
                {
                    // No length prefix or terminator is added, so the receiver gets exactly the
                    // encoded bytes of message.
                    byte[] buffer = encoding.GetBytes(message);

                    client.GetStream().Write(buffer, 0, buffer.Length);

                    client.Close();
                    client = null;
                }

                LogManager.Instance.LogInfo(new LogData("vbs", string.Format("message Sent to VTM, ({0})", message)));
                Loggers.Log.SetInfolog(11111, string.Format("message Sent to VTM, ({0})", message), WhoisLog.Support, CategoryLog.Information, string.Format("message Sent to VTM, ({0})", message));
                return true;
            }
            catch (System.Exception ex)
            {
                Loggers.Log.SetException(96601, "NETWORK_MANAGER_SEND_MESSAGE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Builds the framed message by string concatenation; quotes and backslashes in keys and
        /// values are escaped.
        /// </summary>
        public static string ParseSelvotiaMessageToJson(string Id, Dictionary<string, Dictionary<string, string>> commandParameters = null)
        {
            Loggers.Log.SetInfolog(11111, "start ParseSelvotiaMessageToJson", WhoisLog.Support, CategoryLog.Information,
                           "start ParseSelvotiaMessageToJson");

            var parameters = string.Empty;

            // A null or empty dictionary yields an empty string, not a frame with an empty list.
            if (commandParameters == null || !commandParameters.Any())
            {
                return string.Empty;
            }

            parameters += "[";

            foreach (var command in commandParameters)
            {
                // Each outer key becomes an object with a "title"; titles appear in the
                // dictionary's enumeration order.
                parameters += "{\"title\":\"" + EscapeJson(command.Key);

                // A title with a null or empty parameter dictionary is closed right away as
                // {"title":"..."}.
                if (command.Value == null || !command.Value.Any())
                {
                    parameters += "\"},";
                    continue;
                }

                parameters += "\",\"parameters\":{";

                Loggers.Log.SetInfolog(11111, string.Format("parameter = {0} = {1}", command.Key, parameters), WhoisLog.Support, CategoryLog.Information,
                               string.Format("parameter = {0} = {1}", command.Key, parameters));

                foreach (var param in command.Value)
                {
                    Loggers.Log.SetInfolog(11111, string.Format("parameter = {0} = {1}", param.Key, param.Value), WhoisLog.Support, CategoryLog.Information,
                                   string.Format("parameter = {0} = {1}", param.Key, param.Value));

                    // Every pair is followed by a comma; the last one is removed after the loop.
                    parameters += "\"" + EscapeJson(param.Key) + "\":\"" + EscapeJson(param.Value) + "\",";
                }

                // The inner dictionary is known to be non-empty here, so the last comma is the one
                // after the final pair.
                parameters = parameters.Remove(parameters.LastIndexOf(","));

                parameters += "}},";
            }

            // The outer dictionary is non-empty, so this removes the comma after the last object.
            // For example, {"Open": {"door": "1"}, "Close": {}} gives
            // [{"title":"Open","parameters":{"door":"1"}},{"title":"Close"}].
            parameters = parameters.Remove(parameters.LastIndexOf(","));

            parameters += "]";

            // Id is inserted as given, without passing through EscapeJson. Date is local time as
            // 14 digits, year first down to seconds. Signature is always empty.
            var message = "@@@@{" + "\"ID\":\"" + Id + "\",\"Date\":\"" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "\",\"CommandResponseList\":" + parameters + ",\"Signature\":\"\"}$$$$";

            Loggers.Log.SetInfolog(11111, message.ToString(), WhoisLog.Support, CategoryLog.Information,
                           "End ParseSelvotiaMessageToJson");

            Loggers.Log.SetInfolog(11111, "End ParseSelvotiaMessageToJson", WhoisLog.Support, CategoryLog.Information,
                           "End ParseSelvotiaMessageToJson");

            return message;
        }

        /// <summary>
        /// Null comes back as null, which concatenates as an empty string.
        /// </summary>
        private static string EscapeJson(string text)
        {
            if (text == null)
            {
                return text;
            }

            // Backslashes are doubled before quotes are escaped. If the steps ran the other way
            // round, the backslash added before each quote would be doubled too. For example,
            // a"b\c becomes a\"b\\c.
            return text.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }
    }
}
