/*
 * License record: two raw uint codes, a DalmevelBool named OutOfLicenses, an EvdaFenSoapResultCode
 * and an EvdaFenSoapFault value.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventLicense
    {
        public uint error;
        public uint vmConnectionPath;
        public DalmevelBool OutOfLicenses;
        public EvdaFenSoapResultCode result;
        public EvdaFenSoapFault fault;
    }
}
