/*
 * Filled in place by the native client through DalmevelMethods.EvdaFenSendRequest, then read with
 * the getters, which turn its fixed byte buffers and flag array into managed arrays.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The participants whose camera can be controlled from here; names and URIs sit in slots,
    /// the privacy flags are indexed the same way.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestFeccList : IEvdaFenRequest
    {
        public UInt32 feccParticipantIndex;
        public UInt32 numberParticipants;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_GET_PARTICIPANT_NAME * Constants.MAX_PARTICIPANTS_NUM)]
        private Byte[] names;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.URI_LEN * Constants.MAX_PARTICIPANTS_NUM)]
        private Byte[] uris;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PARTICIPANTS_NUM)]
        private DalmevelBool[] privacyModes;

        /// <summary>
        /// Splitting on NULs drops empty slots, so the result holds only non-empty names.
        /// </summary>
        public String[] GetNames()
        {
            return Common.BytesToStringArray(names);
        }

        public String[] GetURIs()
        {
            return Common.BytesToStringArray(uris);
        }

        public Boolean[] GetPrivacyModes()
        {
            // Only the first numberParticipants flags are kept, e.g. 3 gives three Booleans; a
            // null array, as in a structure never filled, gives an empty one.
            return privacyModes == null
                ? new Boolean[0]
                : privacyModes.Take((int) numberParticipants).Select(p => p == DalmevelBool.DALMEVEL_TRUE).ToArray();
        }
    }
}
