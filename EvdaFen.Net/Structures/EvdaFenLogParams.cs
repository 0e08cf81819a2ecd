/*
 * Log settings that DalmevelMethods copies into zero-filled native memory for EvdaFenInitialize
 * and EvdaFenStart; a path left unset reaches the client as an empty buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// Where and how large the native client writes its log files and dumps.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenLogParams
    {
        public UInt32 logSize;
        /// <summary>
        /// Fixed URI_LEN-character fields; ByValTStr text goes through the marshaler's string
        /// conversion (ANSI by this struct's default CharSet), not Common's UTF-8 helpers.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String pathToLogDir;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String logBaseFileName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String pathToDumpDir;

        public void setpathToLogDir(String path)
        {
            pathToLogDir = path;
        }

        public void setlogBaseFileName(String name)
        {
            logBaseFileName = name;
        }

        public void setPathToDumpDir(String path)
        {
            pathToDumpDir = path;
        }
    }
}
