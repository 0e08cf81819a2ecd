using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The count can be zero when no interface is connected.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventNetworkInterfaceChanged
    {
        public uint numValidInterfaces; /**< The number of validated (connected) network interfaces. >=0 */
    }
}
