/*
 * Conference control command sent to all participants, tagged with a request ID and carrying
 * fixed-size moderator PIN and conference ID buffers.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenInEventConferenceControlAllParticipants : IEvdaFenInEvent
    {
        public uint requestId;
        public Enums.EvdaFenConferenceControlCommand controlCommand;
        /// <summary>
        /// 17 slots hold a PIN of at most 16 characters; conferenceId below holds at most 128.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)] 
        public string moderatorPin;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)] 
        public string conferenceId;
    }
}
