/*
 * Carries a single EvdaFenLectureStage value.
 */
using System.Runtime.InteropServices;
using EvdaFen.Net.Enums;

namespace EvdaFen.Net.Structures
{
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenOutEventLectureModeStage
    {
        public EvdaFenLectureStage stage;
    }
}
