namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Memberless; no proxy credentials are carried by this type.
    /// </summary>
    public class SetWebProxyAuthenticationEvent : VendorEventBase
    {
    }
}
