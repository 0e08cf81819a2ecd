using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The names of the participants from startIndex on, in slots of MAX_GET_PARTICIPANT_NAME bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetParticipantNameList : IEvdaFenRequest
    {
        public UInt32 startIndex;
        public UInt32 numParticipants;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_GET_PARTICIPANT_NAME * Constants.MAX_PARTICIPANTS_NUM)]
        private Byte[] names;

        public String[] GetNames()
        {
            return Common.BytesToStringArray(names);
        }
    }
}
