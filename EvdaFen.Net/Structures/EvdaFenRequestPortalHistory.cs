/*
 * Holds up to five portal history entries as one 1960-byte block of 392-byte slots. Common
 * converts that block to and from string arrays.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenRequestPortalHistory : IEvdaFenRequest
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.MAX_PORTAL_HISTORY_SIZE * Constants.MAX_PORTAL_HISTORY_NUMBER)]
        private Byte[] portalUriName;
        private UInt32 numberPortalHistory;

        /// <summary>
        /// Replaces the whole block; numberPortalHistory keeps its value.
        /// </summary>
        public void SetPortalURINames(String[] history)
        {
            portalUriName = Common.StringArrayToBytes(history, Constants.MAX_PORTAL_HISTORY_SIZE);
        }

        public String[] GetPortalURINames()
        {
            return Common.BytesToStringArray(portalUriName);
        }
    }
}
