/*
 * Connects to a RabbitMQ broker, consumes one queue and publishes text messages to other peers'
 * exchanges, and runs a timer that watches the link and reopens it. The constructor sets up the
 * connection factory and starts a ten-second DispatcherTimer. OnOpening makes up to a configured
 * number of tries to open the connection and channel, declare and bind this client's queue and
 * exchange, and start a consumer whose deliveries reach the message listener. The Send... methods
 * build a payload with ActionsHelper and wrap it in a ChannelMessage, and OnSendingMessage
 * publishes a message's text to the exchange named by its destination. Onclosing stops the timer
 * before closing.
 */
using System;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using RabbitMQ.Client.Exceptions;
using Minolor.Configuration;
using Minolor.Common.Log;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging.Actions;

namespace Minolor.Common.Messaging
{
    /// <seealso cref="Minolor.Common.Messaging.Channel" />
    public class RabbitMQChannel : Channel
    {
        /// <summary>
        /// Checks the link every ten seconds on a dispatcher thread. StopRabbitTimer sets it to
        /// null, and ReopenInBackground compares against it to learn whether the channel was closed
        /// while a reopen ran.
        /// </summary>
        DispatcherTimer _rabbitTimer = default(DispatcherTimer);
        #region Private fields

        /// <summary>
        /// Serves both consuming and publishing. It is replaced on each OnOpening try and probed by
        /// the timer.
        /// </summary>
        private IModel _rabbitMQModel;
        /// <summary>
        /// Replaced on each OnOpening try after the previous one is aborted. It also opens the
        /// short-lived channels used for the passive checks when sending.
        /// </summary>
        private IConnection rabbitMQConnection;
        /// <summary>
        /// Attached to _rabbitMQModel; its Received handler hands each delivery to the listener.
        /// </summary>
        private DefaultBasicConsumer basicConsumer;
        /// <summary>
        /// Configured once in the constructor and reused for every connection attempt, so host,
        /// credentials and TLS settings stay fixed for the channel's life.
        /// </summary>
        private ConnectionFactory _rabbitMQConnectionFactory;
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="RabbitMQChannel"/> class.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="listener">The listener.</param>
        public RabbitMQChannel(RabbitMQChannelOptions options, IMessageListener listener)
            : base(options, listener)
        {
            Options = options;
            _rabbitMQConnectionFactory = new ConnectionFactory();
            // Ten-second heartbeats let client and broker notice a dead TCP link. Automatic
            // recovery then reconnects after a ten-second pause, separately from this class's own
            // timer.
            _rabbitMQConnectionFactory.RequestedHeartbeat = TimeSpan.FromSeconds(10);
            _rabbitMQConnectionFactory.HostName = this.Options.Host;
            _rabbitMQConnectionFactory.Port = this.Options.PortNumber;
            _rabbitMQConnectionFactory.UserName = this.Options.UserName;
            _rabbitMQConnectionFactory.Password = this.Options.Password;
            _rabbitMQConnectionFactory.AutomaticRecoveryEnabled = true;
            _rabbitMQConnectionFactory.NetworkRecoveryInterval = TimeSpan.FromSeconds(10);
            // The timer starts before any connection exists. If a tick comes before OnOpening has
            // set the model, it finds the model null and starts a reopen.
            CreateRabbitTimer();
            if (Options.SslEnabled == true)
            {
                // With no acceptable policy errors, any certificate problem such as an untrusted
                // chain or a name mismatch fails the TLS 1.2 handshake. Because the server name is
                // the host, the broker's certificate must carry that name.
                _rabbitMQConnectionFactory.Ssl.Enabled = true;
                _rabbitMQConnectionFactory.Ssl.ServerName = this.Options.Host;
                _rabbitMQConnectionFactory.Ssl.Version = SslProtocols.Tls12;
                _rabbitMQConnectionFactory.Ssl.AcceptablePolicyErrors = SslPolicyErrors.None;
            }


        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        /// <value>
        /// The options.
        /// </value>
        public RabbitMQChannelOptions Options { get; private set; }


        #region Base (overrides)
        // End of Constructors

        /// <summary>
        /// Called when [sending message].
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The <see cref="SendMessageEventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        protected override bool OnSendingMessage(ChannelMessage message, SendMessageEventArgs e)
        {
            try
            {


                // Set before any check, so a null message or a failed publish is still reported as
                // handled, with false as the result.
                e.Handled = true;
                if (message == null)
                    return false;

                Log.LogManager.Instance.LogInfo(new Log.LogData("vbs", $"در حال ارسال پیام {message.Value} از طریق ربیط برای {message.Destination}"));
                Loggers.Log.SetInfolog(11111, $"sending Message by RabbitMq {message.Value} for {message.Destination}", WhoisLog.Support, CategoryLog.Information, $"ارسال پیام {message.Value} با موفقیت انجام شد برای {message.Destination}");

                byte[] messageBody = Encoding.UTF8.GetBytes(message.Value);
                using (var checkModel = rabbitMQConnection.CreateModel())
                {
                    // A failed passive declare closes the channel it runs on, so the checks use a
                    // throwaway channel and _rabbitMQModel stays usable. A queue and an exchange,
                    // both named by the destination, must exist. If either is absent, an
                    // OperationInterruptedException leads to a false result.
                    checkModel.QueueDeclarePassive(message.Destination);
                    checkModel.ExchangeDeclarePassive(message.Destination);
                }
                // Publishes to the exchange named by the destination with an empty routing key and
                // no properties. That key matches queues bound with "" as in OnOpening.
                _rabbitMQModel.BasicPublish(message.Destination, "", null, messageBody);
                Log.LogManager.Instance.LogInfo(new Log.LogData("vbs", $"ارسال پیام {message.Value} با موفقیت انجام شد برای {message.Destination}"));
                Loggers.Log.SetInfolog(11111, $"this Message : {message.Value} sending successfull for {message.Destination}", WhoisLog.Support, CategoryLog.Information, $"ارسال پیام {message.Value} با موفقیت انجام شد برای {message.Destination}");
                return true;
            }
            catch (OperationInterruptedException op)
            {

                // Only interrupted operations are caught here. Other exceptions propagate to the
                // caller, for example a null connection before the first successful open.
                Loggers.Log.SetException(99632, "CORE_CREATE_RABBITMQ_Declare_Passive", WhoisLog.Support, CategoryLog.Rabbit_MQ, null);
                return false;
            }
        }


        /// <summary>
        /// Called when [opening].
        /// </summary>
        protected override void OnOpening()
        {

            // RabbitMQInitializationRetryNumber bounds the tries. With 3 and every try failing,
            // three attempts run with a wait after each, the last one included. With 0, no attempt
            // is made and IsOpen keeps its previous value.
            var retryConfig = ConfigurationManager.GetRetryActions();
            for (int i = 0; i < retryConfig.RabbitMQInitializationRetryNumber; i++)
            {
                try
                {
                    Log.LogManager.Instance.LogInfo(new Log.LogData("vbs", "در حال برقراری ارتباط با ربیط"));
                    DateTime currLogTime = default(DateTime);
                    Loggers.Log.SetInfolog(1002, "start OnOpening Method in RabbitMqChannel", WhoisLog.Support, CategoryLog.Methods, null);
                    // A connection of an earlier try, or the one the timer found broken, is closed
                    // before it is replaced; Abort does not throw for one that is already closed.
                    if (rabbitMQConnection != null)
                        rabbitMQConnection.Abort();
                    rabbitMQConnection = _rabbitMQConnectionFactory.CreateConnection();
                    _rabbitMQModel = rabbitMQConnection.CreateModel();

                    // A non-durable, auto-deleted queue does not survive a broker restart, and the
                    // broker removes it once its last consumer is gone. The timer's passive check
                    // then detects the loss.
                    _rabbitMQModel.QueueDeclare(
                        queue: Options.QueueName,
                        durable: false,
                        exclusive: false,
                        autoDelete: true,
                        arguments: null);
                    // A direct exchange bound with an empty routing key, so anything published to
                    // it with key "", as OnSendingMessage does, lands in this queue.
                    _rabbitMQModel.ExchangeDeclare(exchange: Options.ExchangeName, type: "direct", durable: false, autoDelete: true, arguments: null);
                    _rabbitMQModel.QueueBind(queue: Options.QueueName, exchange: Options.ExchangeName, routingKey: "");

                    // Each try builds a new consumer on the new model, so the handler is attached
                    // once per consumer.
                    basicConsumer = new EventingBasicConsumer(_rabbitMQModel);
                    ((EventingBasicConsumer)basicConsumer).Received += RabbitMQQueue_Received;

                    // With autoAck false, the broker keeps each delivery unacknowledged until
                    // RabbitMQQueue_Received acknowledges it.
                    _rabbitMQModel.BasicConsume(queue: Options.QueueName, autoAck: false, consumer: basicConsumer);

                    Log.LogManager.Instance.LogInfo(new Log.LogData("vbs", "برقراری ارتباط با ربیط انجام شد"));
                    Loggers.Log.SetInfolog(1002, currLogTime, "End OnOpening Method in RabbitMqChannel", WhoisLog.Support, CategoryLog.Methods, "connected To RabbitMq SuccessFully");
                    // Set only after every step succeeded; an exception anywhere above leaves it
                    // false, and the loop tries again.
                    IsOpen = true;



                }

                catch (Exception ex)
                {
                    // A connection opened before the failure stays in rabbitMQConnection and is
                    // aborted at the start of the next try.
                    IsOpen = false;
                    Log.LogManager.Instance.LogError(new Log.LogData("vbs", $"خطا در برقراری ارتباط با ربیط -- {ex.Message}"));
                    Loggers.Log.SetException(99815, "QUEUE_CONSUME_EXCEPTION_CODE", WhoisLog.Support, CategoryLog.Exceptions, ex.Message, ex.StackTrace);

                }
                //در صورت برقراری ارتباط خروج از حلقه برای جلوگیری از ادامه سعی مجدد برقراری ارتباط
                if (IsOpen == true)
                    break;
                Loggers.Log.SetInfolog(0, "", WhoisLog.Support, CategoryLog.Rabbit_MQ, "RabbitMQ Try Number " + (i + 1));
                // The configuration is read again here instead of reusing retryConfig.
                // Thread.Sleep blocks the calling thread, which is why timer-driven reopens run
                // through ReopenInBackground.
                Thread.Sleep(ConfigurationManager.GetRetryActions().RabbitMQInitializationRetryWaitInterval);

            }
        }

        /// <summary>
        /// Called when [closing].
        /// </summary>
        protected override void Onclosing()
        {
            Log.LogManager.Instance.LogError(new Log.LogData("vbs", "بستن ربیط آغاز شد"));
            DateTime currLogTime = default(DateTime);

            Loggers.Log.SetInfolog(1003, "start Onclosing Method in RabbitMqChannel", WhoisLog.Support, CategoryLog.Methods, "connected To RabbitMq SuccessFully");
            // Stopping the timer first keeps a tick from starting a reopen during the close.
            // Nulling it also keeps a reopen already in progress from restarting the timer.
            StopRabbitTimer();
            // The model is closed and disposed only while still open; a model closed by a broker
            // error is skipped.
            if (_rabbitMQModel != null && _rabbitMQModel.IsOpen)
            {
                _rabbitMQModel.Close();
                _rabbitMQModel.Dispose();
            }
            rabbitMQConnection.Close();
            Log.LogManager.Instance.LogError(new Log.LogData("vbs", "بستن ربیط با موفقیت انجام شد"));
            Loggers.Log.SetInfolog(1003, currLogTime, "End Onclosing Method in RabbitMqChannel", WhoisLog.Support, CategoryLog.Methods, "Closing RabbitMq SuccessFully");
        }

        #endregion // End of BaseMethods
        private void RabbitMQQueue_Received(object sender, BasicDeliverEventArgs e)
        {


            var message = string.Empty;
            // An empty body yields an empty string, which is still handed to the listener and
            // acknowledged.
            if (e.Body.Length > 0)
            {
                message = Encoding.UTF8.GetString(e.Body.ToArray());
            }

            Log.LogManager.Instance.LogInfo(new Log.LogData("vbs", $"از ربیط پیغامی دریافت شد {message}"));
            Loggers.Log.SetInfolog(11111, $"Recive Message From RabbitMq : {message}", WhoisLog.Support, CategoryLog.Information, $"Recive Message From RabbitMq : {message}");
            // Received messages carry only their text; source and destination are left empty.
            ChannelMessage chanelMessage = new ChannelMessage(message, string.Empty, string.Empty);
            if (MessageListener != null)
            {
                Log.LogManager.Instance.LogInfo(new Log.LogData("vbs", string.Format("پیغام ربیط اجرا شد", message)));
                Loggers.Log.SetInfolog(11111, "Execute RabbitMq Command", WhoisLog.Support, CategoryLog.Information, $"Execute RabbitMq Command");
                // If the listener throws, the acknowledgement below is skipped and the delivery
                // stays unacknowledged on this channel.
                MessageListener.ListenMessage(chanelMessage);
            }
            // The queue is consumed without automatic acknowledgement, so each handled message is
            // acknowledged here.
            ((EventingBasicConsumer)sender).Model.BasicAck(e.DeliveryTag, false);
        }

        /// <summary>
        /// Each Send... method pairs one ActionsHelper builder with the destination and passes this
        /// channel's queue name to the builder.
        /// </summary>
        public void SendMuteCamera(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateDisAllowCameraResponseMessage(Options.QueueName));
        }

        public void SendUnMuteCamera(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateAllowCameraResponseMessage(Options.QueueName));
        }
        public void SendMuteMicrophone(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateDisAllowAudioResponseMessage(Options.QueueName));
        }
        public void SendTalkResponse(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateTalkResponseMessage(Options.QueueName));
        }

        public void SendUnMuteMicrophone(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateAllowAudioResponseMessage(Options.QueueName));
        }
        public void SendThrowOutParticipant(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateThrowOutResponseMessage(Options.QueueName));
        }
        public void SendHelloMessage(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateHelloResponseMessage(Options.QueueName));
        }
        public void SendMuteShare(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateDisAllowShareResponseMessage(Options.QueueName));
        }
        public void SendUnMuteShare(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateAllowShareResponseMessage(Options.QueueName));
        }
        public void SendMuteRecord(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateDisAllowRecordResponseMessage(Options.QueueName));

        }
        public void SendUnMuteRecord(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateAllowRecordResponseMessage(Options.QueueName));
        }
        public void SendTalkRequest(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateTalkRequestMessage(Options.QueueName));
        }
        public void SendCancelTalkRequest(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateCancelTalkRequestMessage(Options.QueueName));
        }
        public void SendCancelTalkResponse(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateCancelTalkResponseMessage(Options.QueueName));
        }
        public void SendHandCountRequest(string destination, int requestCount)
        {
            SendChannelMessage(destination, ActionsHelper.CreateHandCountRequestMessage(Options.QueueName, requestCount));
        }
        public void SendHandCountResponse(string destination, string permission)
        {
            SendChannelMessage(destination, ActionsHelper.CreateHandCountResponseMessage(Options.QueueName, permission));
        }
        /// <summary>
        /// Uses the same builder as SendUnMuteShare, so both send identical messages.
        /// SendDisAllowShareResponse and SendMuteShare match in the same way.
        /// </summary>
        public void SendAllowShareResponse(string destination)
        {
            SendChannelMessage(destination,
ActionsHelper.CreateAllowShareResponseMessage(Options.QueueName));
        }
        public void SendDisAllowShareResponse(string destination)
        {
            SendChannelMessage(destination,
ActionsHelper.CreateDisAllowShareResponseMessage(Options.QueueName));
        }
        public void SendTestVoteRequest(string destination, string question, string[] options)
        {
            SendChannelMessage(destination, ActionsHelper.CreateTestVoteRequestMessage(Options.QueueName, question, options));
        }
        public void SendTestVoteReplyResponse(string destination, string splitedAnswer)
        {
            SendChannelMessage(destination, ActionsHelper.CreateTestVoteReplyResponseMessage(Options.QueueName, splitedAnswer));
        }
        public void SendDescriptiveVoteRequest(string destination, string question)
        {
            SendChannelMessage(destination, ActionsHelper.CreateDescriptiveVoteRequestMessage(Options.QueueName, question));
        }
        public void SendDescriptiveVoteReplyResponse(string destination, string answer)
        {
            SendChannelMessage(destination, ActionsHelper.CreateDescriptiveVoteReplyResponseMessage(Options.QueueName, answer));
        }
        public void SendCancelVoteResponse(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateCancelVoteResponseMessage(Options.QueueName));
        }
        public void SendWaitingListForTalkResponse(string destination, int count)
        {
            SendChannelMessage(destination, ActionsHelper.CreateWaitingListResponseMessage(Options.QueueName, count));
        }
        public void SendInviteOranizationalRequest(string destination, string roomId, string displayName)
        {
            SendChannelMessage(destination, ActionsHelper.CreateInviteParticipantRequestMessage(Options.QueueName, roomId, displayName));
        }
        public void SendCallMeRequest(string destination)
        {
            SendChannelMessage(destination, ActionsHelper.CreateCallmeRequestMessage(Options.QueueName));
        }
        public void SendPublicChatMessage(string destination, string senderName, string message)
        {
            // The chat text is UTF-8 encoded and then Base64 encoded, so "hi" becomes "aGk=". The
            // payload carries only Base64 characters whatever the text contains.
            string base64Message = Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
            SendChannelMessage(destination, ActionsHelper.CreatePublicChatResponseMssage(Options.QueueName, senderName, base64Message));
        }
        public void SendPrivateChatMessage(string destination, string senderName, string message)
        {
            string base64Message = Convert.ToBase64String(Encoding.UTF8.GetBytes(message));
            SendChannelMessage(destination, ActionsHelper.CreatePrivateResponseMessage(Options.QueueName, senderName, base64Message));
        }


        /// <summary>
        /// Wraps the payload with this channel's queue name as source and the given destination,
        /// which OnSendingMessage uses as both exchange and queue name.
        /// </summary>
        private void SendChannelMessage(string destination, string message)
        {
            var _message = new ChannelMessage(message, Options.QueueName, destination);
            SendMessage(_message);
        }





        private void CreateRabbitTimer()
        {
            // Ticks are queued at normal priority on the chosen dispatcher, so they run on that
            // dispatcher's thread.
            _rabbitTimer = new DispatcherTimer(DispatcherPriority.Normal, RabbitTimerDispatcher());
            _rabbitTimer.Interval = TimeSpan.Parse("00:00:10");
            _rabbitTimer.Tick += _rabbitTimer_Tick;
            StartRabbitTimer();
        }

        // The WPF application's dispatcher; where WPF is absent (Mono has no PresentationFramework) the creating thread's.
        private static Dispatcher RabbitTimerDispatcher()
        {
            try
            {
                return ApplicationDispatcher();
            }
            catch (System.IO.FileNotFoundException)
            {
                // A dispatcher for the constructing thread; ticks arrive only if that thread runs
                // a dispatcher loop.
                return Dispatcher.CurrentDispatcher;
            }
        }

        /// <summary>
        /// NoInlining keeps the reference to Application in a separate method, so its assembly is
        /// loaded when this method is first compiled at the call inside RabbitTimerDispatcher's
        /// try. Otherwise the load would happen when the caller itself is compiled.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static Dispatcher ApplicationDispatcher()
        {
            return Application.Current.Dispatcher;
        }


        private void StartRabbitTimer()
        {
            // When there is no timer, CreateRabbitTimer builds one and calls back here, which then
            // takes the Start branch.
            if (_rabbitTimer == null)
                CreateRabbitTimer();
            else
                _rabbitTimer.Start();
        }


        private void _rabbitTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // A missing model is treated like a broken link: the exception sends it to the
                // same catch as a failed check.
                if (_rabbitMQModel == null)
                    throw new Exception();
                if (_rabbitMQModel.IsOpen)
                {
                    // Passive declares throw if the queue or exchange is gone, for example after
                    // the broker removed the auto-deleted queue; the catch then starts a reopen.
                    _rabbitMQModel.QueueDeclarePassive(Options.QueueName);
                    _rabbitMQModel.ExchangeDeclarePassive(Options.QueueName);
                }
                else
                {
                    ReopenInBackground();
                }
            }
            catch (Exception)
            {
                ReopenInBackground();




            }
        }

        // The timer ticks on the UI thread and OnOpening waits between its tries, so it runs on a
        // worker; the timer waits for it, so no two reopenings overlap, and starts again unless the
        // channel was closed meanwhile.
        private void ReopenInBackground()
        {
            // The captured reference lets the continuation tell whether StopRabbitTimer replaced
            // the field while OnOpening ran.
            var timer = _rabbitTimer;
            timer.Stop();
            Task.Factory.StartNew(OnOpening).ContinueWith(t =>
            {
                if (timer == _rabbitTimer)
                    timer.Start();
            });
        }
        private void StopRabbitTimer()
        {
            if (_rabbitTimer != null)
            {
                _rabbitTimer.Stop();
                // Nulling the field, not just stopping it, is what ReopenInBackground's identity
                // check relies on to leave a closed channel's timer stopped.
                _rabbitTimer = null;
                Loggers.Log.SetInfolog(11111, $"stop RabbitMq Timer 10 second", WhoisLog.Support, CategoryLog.Information, $"stop RabbitMq Timer 10 second");
            }

        }
    }
}
