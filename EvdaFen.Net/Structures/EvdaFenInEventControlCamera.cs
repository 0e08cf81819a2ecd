/*
 * Camera control event: a target URI of up to 256 characters, a command, command ID and data of up
 * to 127 characters each, and a one-byte preset.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventControlCamera : IEvdaFenInEvent
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 257)] 
        public string uri;
        public Enums.EvdaFenCameraControlCommand cameraCommand;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string commandId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string commandData;
        public byte preset;
    }
}
