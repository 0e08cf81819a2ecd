/*
 * Proxy kinds, with PROXY_NONE as zero and therefore the default value.
 */
namespace Minolor.VideoInfra
{
    public enum ProxyType
    {
        PROXY_NONE,
        PROXY,
        REVERSE_PROXY
    }
}
