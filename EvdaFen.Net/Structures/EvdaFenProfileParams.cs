/*
 * Profile paths and port handed to EvdaFenStart; DalmevelMethods copies the struct into
 * zero-filled native memory for the call and frees it when the call returns.
 */
using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    /// <summary>
    /// The application profile handed to the native client at start; the Constants.DEF_* values
    /// are the client's own defaults for these fields.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenProfileParams
    {
        /// <summary>
        /// Sequential layout, so the field order and sizes must match the native structure; each
        /// path is a fixed URI_LEN-character field, and a path left null arrives as an empty
        /// buffer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String PROGFILES_DIR;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String CONFIG_KEY_PATH;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String PRODUCT_NAME;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String MYDOCS_DIR;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String DALMEVEL_DIR;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        private String INSTALLED_APP_DIR;
        public Int32 portNumber;

        /// <summary>
        /// The struct is a value type: a setter called on a copy, such as a property's return
        /// value, leaves the original unchanged.
        /// </summary>
        public void setPROGFILES_DIR(String value) { PROGFILES_DIR = value; }
        public void setCONFIG_KEY_PATH(String value) { CONFIG_KEY_PATH = value; }
        public void setPRODUCT_NAME(String value) { PRODUCT_NAME = value; }
        public void setMYDOCS_DIR(String value) { MYDOCS_DIR = value; }
        public void setDALMEVEL_DIR(String value) { DALMEVEL_DIR = value; }
        public void setINSTALLED_APP_DIR(String value) { INSTALLED_APP_DIR = value; }
    }
}
