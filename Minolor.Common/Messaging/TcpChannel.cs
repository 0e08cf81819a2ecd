/*
 * Receives text messages on a bound TCP socket and sends outgoing messages to a "host:port"
 * destination. OnOpening binds the socket to Options.Host and Options.PortNumber, then a
 * background task starts listening and arms the first accept. Each accepted connection gets one
 * asynchronous receive, is read on until the end marker, and is then closed, after which the text
 * goes to MessageListener. The accept chain re-arms itself after every completion. Onclosing stops
 * it through the shared _isCanceledListener flag, which every callback checks before doing any
 * work.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Minolor.Common.Formatters;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Common.Network;

namespace Minolor.Common.Messaging
{
    using Log = Minolor.Common.Loggers.Log;

    public class TcpChannel : Channel
    {
        /// <summary>
        /// The listening socket, which is not the IMessageListener handed to the constructor. It is
        /// created in OnOpening and set back to null in Onclosing.
        /// </summary>
        private Socket listener;

        /// <summary>
        /// Set true by Onclosing before the socket is closed, so that completions raised by the
        /// close return at once and StartAccept stops re-arming. OnOpening resets it to false.
        /// </summary>
        private bool _isCanceledListener;
        


        public TcpChannel(TcpChannelOptions options, IMessageListener listener)
            : base(options, listener)
        {
            // The `as` cast gives null if the base options object is not a TcpChannelOptions.
            Options = base.Options as TcpChannelOptions;
        }

        public TcpChannelOptions Options { get; private set; }

       
        /// <summary>
        /// Builds a new message whose value is the formatter's output and whose Source and
        /// Destination are copied, then passes it to the inherited SendMessage.
        /// </summary>
        public void SendMessage(ChannelMessage message, IMessageFormatter<string> formatter)
        {
            var msg = new ChannelMessage(formatter.Convert(message), message.Source, message.Destination);
            this.SendMessage(msg);
        }

        /// <summary>
        /// e.Handled is set before any check, so a rejected message is still marked handled. A
        /// false result means an empty destination or value, or a destination that does not split
        /// into exactly two parts.
        /// </summary>
        protected override bool OnSendingMessage(ChannelMessage message, SendMessageEventArgs e)
        {
            e.Handled = true;
            LogManager.Instance.LogInfo(new LogData("vbs", string.Format("start send message to VTM, ({0})", message.Value)));
            Log.SetInfolog(1004, string.Format("start send Message To VTM : {0}", message.Value), WhoisLog.Support, CategoryLog.Methods, string.Format("start send Message To VTM : {0}", message.Value));
            if (String.IsNullOrEmpty(message.Destination))
                return false;

            if (String.IsNullOrEmpty(message.Value))
                return false;

            // For example, "host:9000" gives host "host" and port 9000. "a:b:c" splits into three
            // parts, so the method returns false.
            string[] address = message.Destination.Split(':');
            if (address.Length != 2)
                return false;


            string host = address[0];
            // A non-numeric port such as "host:abc" makes int.Parse throw instead of returning
            // false.
            int port = int.Parse(address[1]);

            TransmissionManager.SendMessage(host, port, message.Value);
            return true;
        }

        /// <summary>
        /// Sets the flag, closes the socket and clears the field. A second call finds the field
        /// null and skips the close.
        /// </summary>
        protected override void Onclosing()
        {
            LogManager.Instance.LogInfo(new LogData("vbs", "قطع ارتباط با پورت توسن آغاز شد"));
            Log.SetInfolog(11111, "قطع ارتباط با پورت توسن آغاز شد", WhoisLog.Support, CategoryLog.Information, "قطع ارتباط با پورت توسن آغاز شد");
            if (listener != null)
            {
                // The flag has to be set before Close so that any accept or receive that completes
                // because of the close sees it and returns.
                _isCanceledListener = true;
                listener.Close();
                listener = null;
            }
            LogManager.Instance.LogInfo(new LogData("vbs", "ارتباط با پورت توسن قطع شد"));
            Log.SetInfolog(11111, "ارتباط با پورت توسن قطع شد", WhoisLog.Support, CategoryLog.Information, "ارتباط با پورت توسن قطع شد");
        }

        /// <summary>
        /// The socket is bound here but listens only later, on a task. IsOpen becomes true only
        /// when Bind leaves the socket bound. An exception from parsing or binding propagates to
        /// the caller.
        /// </summary>
        protected override void OnOpening()
        {
            LogManager.Instance.LogInfo(new LogData("vbs", "ارتباط با پورت توسن آغاز شد"));
            var ipAdress = IPAddress.Parse(Options.Host);
            if (ipAdress == null)
                throw new Exception("server host ipv4 address not found");

            // پورت اوپن
            listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            listener.Bind(new IPEndPoint(ipAdress, Options.PortNumber));
            if (listener.IsBound)
            {
                _isCanceledListener = false;
                // The task is not awaited, so OnOpening returns before Listen runs. Errors on that
                // path are only logged.
                Task.Factory.StartNew(() => { Startlistening(); });
                IsOpen = true;
            }
        }

        /// <summary>
        /// Listen allows a backlog of 10 pending connections. Any exception is logged here instead
        /// of being thrown.
        /// </summary>
        private void Startlistening()
        {
            try
            {
                listener.Listen(10);
                StartAccept();
                LogManager.Instance.LogInfo(new LogData("vbs", "ارتباط با پورت توسن انجام شد"));
                Log.SetInfolog(11111, "ارتباط با پورت توسن انجام شد", WhoisLog.Support, CategoryLog.Information, "ارتباط با پورت توسن انجام شد");
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError(new LogData("vbs", string.Format("خطا در برقراری ارتباط با پورت توسن {0}", ex.Message)));
                Log.SetException(99822, "CHANNEL_SYSTEM_START_LISTENING_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Keeps one accept pending at a time. When AcceptAsync completes synchronously it returns
        /// false and raises no Completed event, so the handler is called directly.
        /// </summary>
        private void StartAccept()
        {
            try
            {
                if (_isCanceledListener)
                    return;
                var acceptEventArgs = new SocketAsyncEventArgs();
                acceptEventArgs.Completed += acceptConnectionEventargs_Completed;
                if (!listener.AcceptAsync(acceptEventArgs))
                    acceptConnectionEventargs_Completed(listener, acceptEventArgs);
            }
            catch (Exception ex)
            {
                Log.SetException(99821, "CHANNEL_SYSTEM_START_ACCEPT_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }


        /// <summary>
        /// Starts a receive for each successfully accepted socket. The finally block re-arms the
        /// accept whatever the outcome, including an exception or the early return. After
        /// cancellation that call returns at once, which ends the chain.
        /// </summary>
        private void acceptConnectionEventargs_Completed(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                if (_isCanceledListener)
                    return;
                LogManager.Instance.LogError(new LogData("vbs", "قبول ارتباط از توسن آغاز شد"));
                Log.SetInfolog(11111, "start Connecting To App Luncher", WhoisLog.Support, CategoryLog.Information, "start Connecting To App Luncher");
                if (e.SocketError == SocketError.Success)
                {
                    LogManager.Instance.LogError(new LogData("vbs", "قبول ارتباط از توسن انجام شد"));
                    Log.SetInfolog(11111, "Accept Connecting", WhoisLog.Support, CategoryLog.Information, "Accept Connecting");
                    if (e.AcceptSocket != null)
                        ProcessReceive(e.AcceptSocket);
                }
                else
                {
                    Log.SetInfolog(11111, " Connecting To App Luncher is UnSuccessFully", WhoisLog.Support, CategoryLog.Information, "Connecting To App Luncher is UnSuccessFully");
                }
                LogManager.Instance.LogError(new LogData("vbs", "قبول ارتباط از توسن ناموفق بود"));
            }
            catch (Exception ex)
            {
                Log.SetException(99820, "CHANNEL_SYSTEM_ACCEPT_COMPLETED_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
            finally
            {
                // The next accept is armed only after this completion has started its receive, so
                // connections are accepted one after another.
                StartAccept();
            }
        }

        /// <summary>
        /// Each connection gets its own SocketAsyncEventArgs. AcceptSocket is stored on it so that
        /// the completion handler can read further and close that connection.
        /// </summary>
        private void ProcessReceive(Socket acceptedSocket)
        {
            try
            {
                LogManager.Instance.LogError(new LogData("vbs", "انتظار برای دریافت پیام از توسن"));
                Log.SetInfolog(11111, " Waiting For Recive Message", WhoisLog.Support, CategoryLog.Methods, " Waiting For Recive Message");
                var receiveEventArgs = new SocketAsyncEventArgs();
                receiveEventArgs.Completed += receiveEventArgs_Completed;
                receiveEventArgs.AcceptSocket = acceptedSocket;
                var objectState = new ObjectState();
                receiveEventArgs.UserToken = objectState;
                // Each connection's first receive goes into a buffer the size of the listener's
                // receive buffer; the completion reads on until the message is whole.
                receiveEventArgs.SetBuffer(new byte[listener.ReceiveBufferSize], 0, listener.ReceiveBufferSize);
                // A synchronous completion raises no Completed event, so the handler is called
                // directly, as in StartAccept.
                if (!acceptedSocket.ReceiveAsync(receiveEventArgs))
                    receiveEventArgs_Completed(acceptedSocket, receiveEventArgs);
            }
            catch (Exception ex)
            {
                Log.SetException(99823, "CHANNEL_SYSTEM_PROCESS_RECEIVE_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Assembles the message, closes the connection, and only then hands the text to
        /// MessageListener. Every failure is logged and swallowed.
        /// </summary>
        private void receiveEventArgs_Completed(object sender, SocketAsyncEventArgs e)
        {
            try
            {
                if (_isCanceledListener)
                    return;
                LogManager.Instance.LogError(new LogData("vbs", "دریافت پیام از توسن آغاز شد"));
                Log.SetInfolog(11111, "start recive Message.", WhoisLog.Support, CategoryLog.Information, "start recive Message.");
                if (e.SocketError == SocketError.Success)
                {
                    // Decodes only the bytes actually received; zero bytes, a closed peer, gives
                    // an empty string that is still passed on. A message that comes in several
                    // reads is read on until its end marker or until the peer closes.
                    var receivedBytes = new System.IO.MemoryStream();
                    receivedBytes.Write(e.Buffer, 0, e.BytesTransferred);
                    var receivedText = System.Text.Encoding.UTF8.GetString(e.Buffer, 0, e.BytesTransferred);
                    // Suppose the first read brings 10 bytes without the marker. Receive then
                    // blocks for more, the bytes are appended, and the whole buffer is decoded
                    // again. The loop stops when the text ends with the marker or when Receive
                    // returns 0.
                    for (var read = e.BytesTransferred; read > 0 && !receivedText.EndsWith(Actions.MessageActions.NETWORK_CHANNEL_SELVOTIA_END_MESSAGE_SIMBOLE);)
                    {
                        // This blocking read reuses e.Buffer, so it is sized like the listener's
                        // receive buffer.
                        read = e.AcceptSocket.Receive(e.Buffer);
                        receivedBytes.Write(e.Buffer, 0, read);
                        receivedText = System.Text.Encoding.UTF8.GetString(receivedBytes.ToArray());
                    }
                    Log.SetInfolog(11111, string.Format("reciveData : {0}", receivedText), WhoisLog.Support, CategoryLog.Information, string.Format("recive this Message : {0}", receivedText));
                    LogManager.Instance.LogError(new LogData("vbs", string.Format("پیام {0} از توسن دریافت شد", receivedText)));
                    Log.SetInfolog(11111, string.Format("پیام {0} از توسن دریافت شد", receivedText), WhoisLog.Support, CategoryLog.Information, string.Format("پیام {0} از توسن دریافت شد", receivedText));
                    try
                    {
                        // The connection is one-shot: it is shut down after the message is read and
                        // no reply is sent.
                        e.AcceptSocket.Shutdown(SocketShutdown.Both);
                        e.AcceptSocket.Close();
                        Log.SetInfolog(11111, "Closed the Port", WhoisLog.Support, CategoryLog.Information, "Closed the Port");
                        LogManager.Instance.LogInfo(new LogData("vbs", "پورت بسته شد"));
                    }
                    catch (Exception)
                    {
                        LogManager.Instance.LogError(new LogData("vbs", "خطا در بستن پورت"));
                        Log.SetInfolog(11111, "Error To Close the Port", WhoisLog.Support, CategoryLog.Information, "Error To Close the Port");
                        // Close also runs here when Shutdown throws, so the socket is still
                        // released.
                        e.AcceptSocket.Close();
                        Log.SetInfolog(11111, " Close the Port", WhoisLog.Support, CategoryLog.Information, "Close the Port");
                        LogManager.Instance.LogError(new LogData("vbs", "ارتباط بسته شد"));
                    }
                    LogManager.Instance.LogInfo(new LogData("vbs", "ارسال پیام توسن برای مفسرین پیام آغاز شد"));
                    Log.SetInfolog(11111, " start send Message to interpreter", WhoisLog.Support, CategoryLog.Information, "start send Message to interpreter");
                    // The message is passed on with empty source and destination. It reaches the
                    // listener only when no exception occurred before this point.
                    if (MessageListener != null)
                        MessageListener.ListenMessage(new ChannelMessage(receivedText, string.Empty,string.Empty));
                }
            }
            catch (Exception ex)
            {
                LogManager.Instance.LogError(new LogData("vbs", string.Format("خطا در دریافت پیام از توسن {0}", ex.Message)));
                Log.SetException(99819, "CHANNEL_SYSTEM_RECEIVE_COMPLETED_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);
            }
            finally
            {
                // Clears the socket reference from the event args in every case, including the
                // cancelled early return.
                e.AcceptSocket = null;
            }
        }
    }
}
