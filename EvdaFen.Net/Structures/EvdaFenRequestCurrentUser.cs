using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Layout mirrors the native current-user record, so field order and sizes must not change.
    /// </summary>
    public struct EvdaFenRequestCurrentUser : IEvdaFenRequest
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.USERID_SIZE)]
        public String currentUserID;
         /// <summary>
         /// Kept as raw bytes rather than ByValTStr and turned into text only by
         /// GetCurrentUserDisplay.
         /// </summary>
         [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.USERID_SIZE)]
        private Byte[] currentUserDisplay;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.MAX_EID_SIZE)]
        public String entityId;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.DALMEVEL_MAX_EXTENSION_SIZE)]
        public String extension;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.DALMEVEL_MAX_EMAIL_ADDRESS_SIZE)]
        public String emailAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String roomUrl;
        /// <summary>
        /// DalmevelBool is one byte wide, so it takes up a single byte of the layout here.
        /// </summary>
        public DalmevelBool hasPin;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.PIN_SIZE)]
        public String roomPin; /* Zero length if no Pin set; Max length of 16 characters */
        public DalmevelBool hasModeratorPin;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.PIN_SIZE)]
        public String moderatorPin; /* Zero length if no Pin set; Max length of 16 characters */

        public String GetCurrentUserDisplay()
        {
            return Common.BytesToString(currentUserDisplay, Constants.USERID_SIZE);
        }
    }
}
