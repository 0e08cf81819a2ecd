using System;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    #region EvdaFenRequestBandwidthInfo

    /// <summary>
    /// Sixteen uints that form send and receive groups of video, audio, application and max, each
    /// with an available and an actual block. Field order must match native. CharSet has no effect
    /// here because the struct holds no strings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Unicode)]
    public struct EvdaFenRequestBandwidthInfo : IEvdaFenRequest
    {
        public UInt32 AvailSendBwVideo; /**< Available video bandwidth available on the send network. */
        public UInt32 AvailSendBwAudio; /**< Available audio bandwidth available on the send network. */
        public UInt32 AvailSendBwApplication; /**< Available applicationsharing bandwidth available on the send network. */
        public UInt32 AvailSendBwMax; /**< Total bandwidth available on the send network. */
        public UInt32 ActualSendBwVideo; /**< Actual video bandwidth consumed on the send network. */
        public UInt32 ActualSendBwAudio; /**< Actual audio bandwidth consumed on the send network. */
        public UInt32 ActualSendBwApplication; /**< Actual application sharing bandwidth consumed on the send network. */
        public UInt32 ActualSendBwMax; /**< Total bandwidth consumed on the send network. */
        public UInt32 AvailRecvBwVideo; /**< Available video bandwidth on the receive network. */
        public UInt32 AvailRecvBwAudio; /**< Available audio bandwidth on the receive network. */
        public UInt32 AvailRecvBwApplication; /**< Available application sharing bandwidth on the receive network. */
        public UInt32 AvailRecvBwMax; /**< Total bandwidth available on the receive network. */
        public UInt32 ActualRecvBwVideo; /**< Actual video bandwidth consumed on the receive network. */
        public UInt32 ActualRecvBwAudio; /**< Actual audio bandwidth consumed on the receive network. */
        public UInt32 ActualRecvBwApplication; /**< Actual application sharing bandwidth consumed on the receive network. */
        public UInt32 ActualRecvBwMax; /**< Total bandwidth consumed on the receive network. */
    }

    #endregion
}
