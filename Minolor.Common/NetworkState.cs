/*
 * Two states with implicit values, so Connected is 0 and is the default.
 */
namespace Minolor.Common
{
    public enum NetworkState
    {
        Connected,
        DisConnected
    }
}
