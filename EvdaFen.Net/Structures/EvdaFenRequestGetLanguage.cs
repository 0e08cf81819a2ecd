/*
 * Carries a single EvdaFenLanguageCode value named Languagecode.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestGetLanguage : IEvdaFenRequest
    {
        public EvdaFenLanguageCode Languagecode;
    }
}
