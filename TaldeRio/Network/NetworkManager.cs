/*
 * Holds process-wide endpoint settings and probes them in the background, publishing reachability
 * through the shared event aggregator. StartNetworkChecker chooses the portal and RabbitMQ host
 * and port from the configured provider. It then launches an endless loop that probes each
 * endpoint KeepAliveCount times over TCP every 40 seconds and publishes one status event per
 * endpoint. The other methods resolve a checker or service from the IoC container on every call
 * and pass their arguments through. The Portal and RabbitMQ properties keep default values until
 * StartNetworkChecker has run.
 */
namespace TaldeRio.Network
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    public class NetworkManager
    {
        /// <summary>
        /// Created eagerly when the type initializes, and the private constructor keeps it the only
        /// instance.
        /// </summary>
        private static NetworkManager _instance = new NetworkManager();

        private NetworkManager()
        {              
        }

        public static NetworkManager Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// These four properties are written only by StartNetworkChecker, and the background probes
        /// read them afterwards.
        /// </summary>
        public int PortalPort { get; private set; }

        public string PortalUrl { get; private set; }

        public int RabbitMQPort { get; private set; }

        public string RabbitMQUrl { get; private set; }

        /// <summary>
        /// Each call fills the endpoint properties again and starts another probing loop, so
        /// calling it twice leaves two loops publishing events.
        /// </summary>
        public void StartNetworkChecker()
        {
            var networkConfigration = Minolor.Configuration.ConfigurationManager.GetNetworkSetting();

            // The provider is matched case-insensitively. A name that matches no case leaves the
            // ports at zero and the URLs null.
            switch (networkConfigration.Provider.ToLower())
            {
                case "torvevan":
                    this.PortalPort= 8080;
                    this.RabbitMQPort = 5672;
                    this.PortalUrl = "app1.operator.example";
                    this.RabbitMQUrl = "app1.operator.example";
                    break;
                case "test":
                    this.PortalPort = 80;
                    this.RabbitMQPort = 5672;
                    this.PortalUrl = "admin.vendor-net.example";
                    this.RabbitMQUrl = "10.1.1.44";
                    break;
                case "testwaf":
                    this.PortalPort = 80;
                    this.RabbitMQPort = 5672;
                    this.PortalUrl = "admin2.vendor-net.example";
                    this.RabbitMQUrl = "10.1.1.44";
                    break;
                case "test1":
                    this.PortalPort = 80;
                    this.RabbitMQPort = 5672;
                    this.PortalUrl = "10.1.1.44";
                    this.RabbitMQUrl = "10.1.1.44";
                    break;
                // Only this case takes hosts and ports from configuration. Every other case uses
                // fixed values.
                case "custom":
                    this.PortalUrl = networkConfigration.PortalUrl;
                    this.PortalPort = networkConfigration.PortalPort;
                    this.RabbitMQUrl = networkConfigration.RabbitMQUrl;
                    this.RabbitMQPort = networkConfigration.RabbitMQPort;
                    break;
                case "default":
                    this.PortalPort = 443;
                    this.RabbitMQPort = 5672;
                    this.PortalUrl = "portal.vendor.example";
                    this.RabbitMQUrl = "msg.vendor.example";
                    break;
            }

            // The loop has no exit condition and runs on a pool thread for the life of the
            // process, away from the caller.
            Task.Factory.StartNew(async () =>
            {
               
                while (true)
                {
                    try
                    {
                        // The sleep comes before the first probe, so no status is published until
                        // 40 seconds after start.
                        Thread.Sleep(40000);

                        // The count is reread from configuration on each pass, so a change takes
                        // effect at the next cycle without a restart.
                        var keepAliveCount = Minolor.Configuration.ConfigurationManager.GetNetworkSetting().KeepAliveCount;

                        var count = 0;
                        // With KeepAliveCount zero, no probes run and count stays 0, so the check
                        // below publishes online.
                        for (int i = 0; i <keepAliveCount; i++)
                        {
                            var result =await this.CheckUrlTcpPortTaskAsync(this.PortalUrl, this.PortalPort);

                            if (!result) 
                                count++;
                        }

                        // Offline is published only when every probe failed. With
                        // KeepAliveCount 3, 3 failures report offline and 2 report online. With 5,
                        // only 5 failures report offline.
                        if (count > 0 && count == keepAliveCount)
                            Minolor.Common.Event.EventAggregatorManager.Current.GetEvent<Minolor.Common.Network.NetworkStatusEvent>().Publish(new Minolor.Common.Network.PortNetworkStatus(false, "portal.vendor-net.example", true));
                        else
                            Minolor.Common.Event.EventAggregatorManager.Current.GetEvent<Minolor.Common.Network.NetworkStatusEvent>().Publish(new Minolor.Common.Network.PortNetworkStatus(true, "portal.vendor-net.example", true));


                        // The count is reset so that portal failures do not add to the RabbitMQ
                        // tally.
                        count = 0;
                        for (int i = 0; i < keepAliveCount; i++)
                        {
                            var result = await this.CheckUrlTcpPortTaskAsync(this.RabbitMQUrl, this.RabbitMQPort);
                            if (!result) 
                                count++;
                        }

                        if (count > 0 && count == keepAliveCount)
                            Minolor.Common.Event.EventAggregatorManager.Current.GetEvent<Minolor.Common.Network.NetworkStatusEvent>().Publish(new Minolor.Common.Network.PortNetworkStatus(false, "portal.vendor-net.example.rabbitmq", true));
                        else
                            Minolor.Common.Event.EventAggregatorManager.Current.GetEvent<Minolor.Common.Network.NetworkStatusEvent>().Publish(new Minolor.Common.Network.PortNetworkStatus(true, "portal.vendor-net.example.rabbitmq", true));

                    }
                    catch (Exception e)
                    {
                        // Any exception, from a probe or from publishing, is logged here and the
                        // loop goes on to the next 40-second cycle. In that case the RabbitMQ
                        // check for this pass may not run.
                        Minolor.Common.Loggers.Log.SetException(96611, "NETWORK_CONNECTIONS_CHECKER_URL_EXCEPTION_CODE", Minolor.Common.WhoisLog.Controller, Minolor.Common.CategoryLog.Connection, e.Message, e.StackTrace);
                    }

                }
            });
        }

        /// <summary>
        /// The checker is resolved from the container on each call, so whatever registration is
        /// current at that moment handles the request.
        /// </summary>
        public bool CheckUrl(string url)
        {
            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkChecker>().CheckUrl(url);
        }

        /// <summary>
        /// An empty or null url is replaced by a fixed host before the check.
        /// </summary>
        public bool HasInternet(string url = "")
        {
            if (string.IsNullOrEmpty(url))
                url = "8.8.8.8";

            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkChecker>().HasInternet(url);
        }

        public bool CheckUrlTcpPort(string url, int port)
        {
            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkChecker>().CheckUrlTcpPort(url, port);
        }

        public bool CheckUrlUDPPort(string url, int port)
        {
            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkChecker>().CheckUrlUDPPort(url, port);
        }



        public Task<bool> HasInternetTaskAsync(string url = "")
        {
            if (string.IsNullOrEmpty(url))
                url = "8.8.8.8";

            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkCheckerAsync>().HasInternetTaskAsync(url);
        }

        /// <summary>
        /// Passes the credentials and current version to the base service and returns its result
        /// string unchanged.
        /// </summary>
        public string GetLastVersion(string userName, string password, string currentVersion)
        {
            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.VBS.ServiceContracts.IBaseService>().CheckVersion(userName, password, currentVersion);
        }


        /// <summary>
        /// Like HasInternetTaskAsync, an empty url falls back to the same fixed host.
        /// </summary>
        public Task<bool> CheckUrlTaskAsync(string url = "")
        {
            if (string.IsNullOrEmpty(url))
                url = "8.8.8.8";

            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkCheckerAsync>().CheckUrlTaskAsync(url);
        }

        /// <summary>
        /// Used by the probing loop. Its result alone decides whether an attempt counts as a
        /// failure.
        /// </summary>
        public Task<bool> CheckUrlTcpPortTaskAsync(string url, int port)
        {
            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkCheckerAsync>().CheckUrlTcpPortTaskAsync(url, port);
        }

        public Task<bool> CheckUrlUDPPortTaskAsync(string url, int port)
        {
            return Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.Common.Network.INetworkCheckerAsync>().CheckUrlUDPPortTaskAsync(url, port);
        }

        public async Task<string> GetLastVersionTaskAsync(string userName, string password, string currentVersion)
        {
            return await Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<Minolor.VBS.ServiceContracts.IBaseService>().CheckVersionTaskAsync(userName, password, currentVersion);
        }
    }
}
