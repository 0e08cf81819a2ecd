/*
 * Filled in place by the native client through DalmevelMethods.EvdaFenSendRequest, which copies it
 * to zero-filled native memory and reads it back, so after the call every array has its full
 * SizeConst length. The struct carries no participant count.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Receive statistics per participant: names and URIs in slots, each counter array indexed
    /// the same way.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestParticipantInfo : IEvdaFenRequest
    {
        /// <summary>
        /// MAX_PARTICIPANTS_NUM slots of MAX_GET_PARTICIPANT_NAME bytes; slot i belongs to index i
        /// of the counter arrays below.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_GET_PARTICIPANT_NAME * Constants.MAX_PARTICIPANTS_NUM)]
        private Byte[] names;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_PARTICIPANTS_NUM)]
        private Byte[] uris;
        /// <summary>
        /// Before the request these arrays are null and travel as zeros; the client's counts come
        /// back one per slot.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] bytesRcvd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] numFirsSent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] numNacksSent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] numDistinctNacksSent;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedFrameRate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] decodedFrameRate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] displayedFrameRate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedPacketRate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedBpsVideo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedBpsAudio;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedWidth;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedHeight;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedBytesVideo;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        public Int32[] receivedBytesAudio;

        /// <summary>
        /// BytesToStringArray drops empty slots, so the result lines up with the counter arrays
        /// only while no earlier slot is empty: slots "ann", "", "bob" give ["ann","bob"], yet
        /// bob's counters sit at index 2.
        /// </summary>
        public String[] GetNames()
        {
            return Common.BytesToStringArray(names);
        }

        /// <summary>
        /// URIs sit in slots of URI_LEN bytes and are split the same way, with the same shift past
        /// empty slots.
        /// </summary>
        public String[] GetURI()
        {
            return Common.BytesToStringArray(uris);
        }
    }
}
