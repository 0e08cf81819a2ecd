/*
 * Declares the P/Invoke entry points into the native DLL and the callback signature the DLL uses
 * to report events back. EvdaFenInitialize and EvdaFenStart both take that callback. Events and
 * requests go out through EvdaFenSendEvent and EvdaFenSendRequest, and their parameters are raw
 * pointers plus byte sizes.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net
{
    /// <summary>
    /// The delegate instance passed to EvdaFenInitialize or EvdaFenStart must stay referenced from
    /// managed code while native code can still call it. Otherwise the garbage collector may
    /// collect it and the callback pointer becomes invalid.
    /// </summary>
    public delegate void EvdaFenOutEventCallback(EvdaFenOutEvent actionType, IntPtr param, UInt32 paramSize, IntPtr data);

    static class ExternMethods
    {
        /// <summary>
        /// The DLL is resolved by the usual DLL search at the first call to any method here; a
        /// missing file surfaces then as DllNotFoundException.
        /// </summary>
        const string EvdaFenDll = "EvdaFenDll.dll";

        /// <summary>
        /// The result comes back as DalmevelBool, which is one byte wide because the enum is based
        /// on byte.
        /// </summary>
        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "EvdaFenInitialize")]
        public static extern DalmevelBool EvdaFenInitialize(EvdaFenOutEventCallback eventCallback, IntPtr data, IntPtr logParams);

        /// <summary>
        /// Takes the same callback, data and log pointers as EvdaFenInitialize. It also takes a
        /// window handle and pointers to rectangle, string and profile blocks, all passed as raw
        /// addresses without marshalling.
        /// </summary>
        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "EvdaFenStart")]
        public static extern DalmevelBool EvdaFenStart(EvdaFenOutEventCallback eventCallback, IntPtr data, IntPtr logParams, IntPtr videoWindowHandle, IntPtr videoRect, IntPtr appStringsInfo, IntPtr profileParams, DalmevelBool reserved);

        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "EvdaFenUninitialize")]
        public static extern void EvdaFenUninitialize();

        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, EntryPoint = "EvdaFenStop")]
        public static extern DalmevelBool EvdaFenStop();

        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error read the native error right after this call.
        /// The marshaller passes param as is, so its paramSize bytes must stay allocated for the
        /// whole call.
        /// </summary>
        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "EvdaFenSendEvent")]
        public static extern DalmevelBool EvdaFenSendEvent(EvdaFenInEvent e, IntPtr param, Int32 paramSize);

        /// <summary>
        /// Returns a 32-bit value rather than DalmevelBool. The structures in
        /// EvdaFen.Net.Structures declare fixed layouts that Marshal.StructureToPtr and
        /// Marshal.PtrToStructure can move into and out of such a buffer.
        /// </summary>
        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi, EntryPoint = "EvdaFenSendRequest")]
        public static extern UInt32 EvdaFenSendRequest(EvdaFenRequest request, IntPtr parame, Int32 paramSize);

        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "EvdaFenIsStarted")]
        public static extern DalmevelBool EvdaFenIsStarted();

        /// <summary>
        /// Native code writes an ANSI string into a buffer the size of the StringBuilder's
        /// capacity. Keep size no larger than that capacity, for example a StringBuilder of
        /// Constants.EVDAFEN_VERSION_SIZE (32) with size 32.
        /// </summary>
        [DllImport(EvdaFenDll, CallingConvention = CallingConvention.Cdecl, SetLastError = true, EntryPoint = "EvdaFenGetVersion")]
        public static extern void EvdaFenGetVersion([MarshalAsAttribute(UnmanagedType.LPStr)] StringBuilder output, int size);

    }
}
