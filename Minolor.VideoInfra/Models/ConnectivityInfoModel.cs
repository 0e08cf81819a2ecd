/*
 * Plain mutable bag of connection details with no notification or validation; every property is
 * set and read directly.
 */
namespace Minolor.VideoInfra.Models
{
    public class ConnectivityInfoModel
    {
        public string ServerAddress { get; set; }
        public string ServerPort { get; set; }
        /// <summary>
        /// ServerSecured and GuestLogin are byte, not bool, so they can hold any value from 0 to
        /// 255; ports are strings.
        /// </summary>
        public byte ServerSecured { get; set; }
        public string VmIdentity { get; set; }
        public string UserName { get; set; }
        public string PortalAddress { get; set; }
        public string PortalVersion { get; set; }
        public string LocationTag { get; set; }
        public string ProxyAddress { get; set; }
        public string ProxyPort { get; set; }
        public byte GuestLogin { get; set; }
        public string ExternalIPAddress { get; set; }
        public ProxyType proxyType { get; set; }
        public string ReverseProxyAddress { get; set; }
        public string ReverseProxyPort { get; set; }
    }
}
