/*
 * Camera-control record: a 257-character participant ID buffer, the command enum, then
 * 128-character command ID and command data buffers, all inline in this order.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventControlCamera
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)]
        public string srcParticipantID;
        public EvdaFenCameraControlCommand cameraCommand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string commandId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string commandData;
    }
}
