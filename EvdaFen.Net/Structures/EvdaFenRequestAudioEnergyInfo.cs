#region Using Directives

using System.Runtime.InteropServices;

#endregion

namespace EvdaFen.Net.Structures
{
    #region Structures

    #region EvdaFenRequestAudioEnergyInfo

    /// <summary>
    /// These energy values are signed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct EvdaFenRequestAudioEnergyInfo : IEvdaFenRequest
    {
        public int rendererEnergy; /**< The current energy value for incoming audio. >*/
        public int capturerEnergy; /**< The current energy value for outgoing audio. >*/
    }

    #endregion

    #endregion
}
