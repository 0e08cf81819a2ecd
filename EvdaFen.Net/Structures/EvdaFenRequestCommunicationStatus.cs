/*
 * Six DalmevelBool flags in two groups of three, vm then vr: a status, then whether it goes via
 * the Dalmevel proxy or a web proxy.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestCommunicationStatus : IEvdaFenRequest
    {
        public DalmevelBool vmCommunicationStatus;
        public DalmevelBool vmCommunicationViaDalmevelProxy;
        public DalmevelBool vmCommunicationViaWebProxy;
        public DalmevelBool vrCommunicationStatus;
        public DalmevelBool vrCommunicationViaDalmevelProxy;
        public DalmevelBool vrCommunicationViaWebProxy;
    }
}
