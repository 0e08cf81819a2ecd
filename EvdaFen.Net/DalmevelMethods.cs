using System;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;
using EvdaFen.Net.Structures;

namespace EvdaFen.Net
{
    /// <summary>
    /// The public face of ExternMethods: copies each structure into native memory for the call
    /// and, for requests, back out again once the client has filled it.
    /// </summary>
    public static class DalmevelMethods
    {
        public static DalmevelBool EvdaFenInitialize(EvdaFenOutEventCallback eventCallback, IntPtr data, EvdaFenLogParams logParams)
        {
            IntPtr log = ToNative(logParams);
            try
            {
                return ExternMethods.EvdaFenInitialize(eventCallback, data, log);
            }
            finally
            {
                Free(log, logParams);
            }
        }

        public static DalmevelBool EvdaFenStart(EvdaFenOutEventCallback eventCallback, IntPtr data, EvdaFenLogParams logParams,
            IntPtr videoWindowHandle, DalmevelRect videoRect, IntPtr appStringsInfo, EvdaFenProfileParams profileParams, DalmevelBool reserved)
        {
            IntPtr log = ToNative(logParams);
            IntPtr rect = ToNative(videoRect);
            IntPtr profile = ToNative(profileParams);
            try
            {
                return ExternMethods.EvdaFenStart(eventCallback, data, log, videoWindowHandle, rect, appStringsInfo, profile, reserved);
            }
            finally
            {
                Free(log, logParams);
                Free(rect, videoRect);
                Free(profile, profileParams);
            }
        }

        public static DalmevelBool EvdaFenStop()
        {
            return ExternMethods.EvdaFenStop();
        }

        public static void EvdaFenUninitialize()
        {
            ExternMethods.EvdaFenUninitialize();
        }

        /// <summary>
        /// param may be null for events that carry no data.
        /// </summary>
        public static DalmevelBool EvdaFenSendEvent(EvdaFenInEvent e, IEvdaFenInEvent param)
        {
            if (param == null)
            {
                return ExternMethods.EvdaFenSendEvent(e, IntPtr.Zero, 0);
            }
            IntPtr native = ToNative(param);
            try
            {
                return ExternMethods.EvdaFenSendEvent(e, native, Marshal.SizeOf(param));
            }
            finally
            {
                Free(native, param);
            }
        }

        /// <summary>
        /// request may be null for requests that carry no data; otherwise it comes back as the
        /// client filled it. The client's answer code is returned as is.
        /// </summary>
        public static UInt32 EvdaFenSendRequest(EvdaFenRequest request, ref IEvdaFenRequest param)
        {
            if (param == null)
            {
                return ExternMethods.EvdaFenSendRequest(request, IntPtr.Zero, 0);
            }
            IntPtr native = ToNative(param);
            try
            {
                UInt32 result = ExternMethods.EvdaFenSendRequest(request, native, Marshal.SizeOf(param));
                param = (IEvdaFenRequest) Marshal.PtrToStructure(native, param.GetType());
                return result;
            }
            finally
            {
                Free(native, param);
            }
        }

        /// <summary>
        /// Zero-filled first, so fields left null reach the client as empty buffers.
        /// </summary>
        private static IntPtr ToNative(object structure)
        {
            int size = Marshal.SizeOf(structure);
            IntPtr native = Marshal.AllocHGlobal(size);
            Marshal.Copy(new byte[size], 0, native, size);
            Marshal.StructureToPtr(structure, native, false);
            return native;
        }

        private static void Free(IntPtr native, object structure)
        {
            Marshal.DestroyStructure(native, structure.GetType());
            Marshal.FreeHGlobal(native);
        }
    }
}
