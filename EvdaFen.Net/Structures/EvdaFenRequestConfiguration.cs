/*
 * Mirrors the native configuration block field for field, so it can be marshalled to and from the
 * library as one fixed-size unit. Without a StructLayout attribute the struct is sequential, so
 * field order and each SizeConst decide every offset; adding, removing or reordering a field
 * shifts everything after it. Device and proxy lists are kept as raw byte blocks of fixed-width
 * slots, and getters turn them into string arrays. proxySettings packs proxy choices into bits
 * that boolean properties read and write.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenRequestConfiguration : IEvdaFenRequest
    {
        /// <summary>
        /// Holds 30 slots of 128 bytes, 3840 in all; every device-name block below has the same
        /// shape.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = Constants.DEVICE_NAME_SIZE * Constants.MAX_DEVICE_NUMBER)]
        private Byte[] microphones;
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = Constants.DEVICE_NAME_SIZE * Constants.MAX_DEVICE_NUMBER)]
        private Byte[] microphonePhyDeviceName;
        /// <summary>
        /// One byte per device slot, 30 bytes in all, separate from the 128-byte name slots.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = Constants.MAX_DEVICE_NUMBER)]
        public Byte[] microphoneVoiceProcessingSupport;
        /// <summary>
        /// Declared UInt32 while the speaker and camera counts are Int32; both are four bytes wide,
        /// so the layout is the same.
        /// </summary>
        public UInt32 numberMicrophones;
        public UInt32 currentMicrophone;   /* Device Actually being used */

        /* Speakers */
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = Constants.DEVICE_NAME_SIZE * Constants.MAX_DEVICE_NUMBER)]
        private Byte[] speakers;
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = Constants.DEVICE_NAME_SIZE * Constants.MAX_DEVICE_NUMBER)]
        private Byte[] speakerPhyDeviceName;
        public Int32 numberSpeakers;
        public Int32 currentSpeaker;   /* Device Actually being used */

        /* Cameras */
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = Constants.DEVICE_NAME_SIZE * Constants.MAX_DEVICE_NUMBER)]
        private Byte[] cameras;
        public Int32 numberCameras;
        public Int32 currentCamera;   /* Device Actually being used */

        /* Policies */
        public UInt32 enableFeccEndpoint;
        public UInt32 enableFeccController;

        /* Dalmevel Proxies */
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = (Constants.SIGNIN_DALMEVEL_PROXY_ADDRESS_SIZE + Constants.SIGNIN_DALMEVEL_PROXY_PORT_SIZE + 1) * Constants.SIGNIN_DALMEVEL_PROXY_NUMBER)]
        private Byte[] dalmevelProxies;
        /// <summary>
        /// The block before this holds 8 proxy slots of 137 bytes each (128 + 8 + 1), 1096 bytes in
        /// all, which GetDalmevelProxies returns as strings.
        /// </summary>
        public Int32 numberDalmevelProxies;  /* Number of possible proxies */
        public Int32 currentDalmevelProxy;  /* Device Actually being used */

        /* Access Parameters */
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.FIELD_SIZE)]
        public String userID;
        /// <summary>
        /// ByValTStr fields are inline ANSI character arrays, since Ansi is the default CharSet. A
        /// longer string is cut to fit with its terminating null, so this field keeps at most 63
        /// characters.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.FIELD_SIZE)]
        public String password;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String serverAddress;
        /// <summary>
        /// SERVERPORT_SIZE is 6, which fits a five-digit port such as 65535 plus the null.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.SERVERPORT_SIZE)]
        public String serverPort;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String dalmevelProxyAddress;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.SERVERPORT_SIZE)]
        public String dalmevelProxyPort;

        /* Proxy & Firewall Traversal */
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String webProxyAddress;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.SERVERPORT_SIZE)]
        public String webProxyPort;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.FIELD_SIZE)]
        public String webProxyUsername;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.FIELD_SIZE)]
        public String webProxyPassword;

        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String webProxyIeAddress;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.SERVERPORT_SIZE)]
        public String webProxyIePort;

        /* Portal Settings */
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.FIELD_SIZE)]
        public String portalAddress;

        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.FIELD_SIZE)]
        public String ringtoneDeviceName;

        /// <summary>
        /// 128 * 3 + 1 = 385 characters for the three-part account.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.USERID_SIZE * 3 + 1)]
        public String verifyCertPortalAcct; /* holding 3-part account <accname@host@port> */

        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String webProxyScriptUrl;
        [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = Constants.URI_LEN)]
        public String webProxyIeScriptUrl;

        /* Media Settings */
        public UInt32 mediaLowPort;      /* Smaller UDP port */
        public UInt32 mediaHighPort;     /* Larger UDP port */
        /// <summary>
        /// Bit field behind the ProxyWeb* properties, which use bits 3 through 8; those properties
        /// leave all other bits unchanged.
        /// </summary>
        public UInt32 proxySettings;
        public EvdaFen.Net.Enums.EvdaFenVideoPreferences videoPreferences;

        /* Logging */
        public UInt32 enableLogging;
        /// <summary>
        /// Each UInt32 setting from enableLogging onward takes four bytes in sequence. The
        /// allowLetterBoxVideoScaling comment and the selfViewLoopbackPolicy summary both treat 1
        /// as on.
        /// </summary>
        public UInt32 enableAutoAnswer;
        public UInt32 enableForceProxy;
        public UInt32 enableLogWindow;
        public UInt32 enableEntryTone;
        public UInt32 enableEchoDetection;
        public UInt32 enableEchoCancellation;
        public UInt32 enableFullScreenVideo;
        public UInt32 showToolbarInFullScreenVideo;
        public UInt32 enableAudioAGC;
        public UInt32 enableAutoStart;
        public UInt32 enableAutoLogIn;
        public UInt32 enableShowConfParticipantName;
        public UInt32 enableMuteMicrophoneOnJoin;
        public UInt32 enableHideCameraOnJoin;
        public UInt32 enableMuteSpeakerOnJoin;
        public UInt32 enableEulaAgreed;
        public UInt32 enableRendering;
        public UInt32 enableBackgrounding;
        public UInt32 enablePersonalRoomForSchedulingMeeting;
        public UInt32 enableFullDisplaySharing;

        /// <summary>
        /// This value determines the policy for mirroring sources sent from the local client. If this value is set to true (1), then all
        /// sources sent from this client to other clients will be mirrored. This mimics the behavior of an actual mirror, where people
        /// see you as you appear when using a camera. This policy is enabled by default for video call (direct call) only.
        /// </summary>
        public UInt32 selfViewLoopbackPolicy;

        public UInt32 enableLowBackgroundTimeout;
        public UInt32 allowLetterBoxVideoScaling;  /* Boolean value 1 means the letter boxed frame will be sent to other clients; 0 means the frame will be cropped by the specified rectangle set by call EvdaFenResizeVideo */


        /// <summary>
        /// Converts the raw 3840-byte block through Common.BytesToStringArray. numberMicrophones
        /// isn't passed in, so the count field does not limit the result.
        /// </summary>
        public String[] GetMicrophones()
        {
            return Common.BytesToStringArray(microphones);
        }
        public String[] GetMicrophonePhyDeviceName()
        {
            return Common.BytesToStringArray(microphonePhyDeviceName);
        }
        public String[] GetSpeakers()
        {
            return Common.BytesToStringArray(speakers);
        }
        public String[] GetSpeakerPhyDeviceName()
        {
            return Common.BytesToStringArray(speakerPhyDeviceName);
        }
        public String[] GetCameras()
        {
            return Common.BytesToStringArray(cameras);
        }
        public String[] GetDalmevelProxies()
        {
            return Common.BytesToStringArray(dalmevelProxies);
        }

        /// <summary>
        /// Uses bit 3 of proxySettings, mask 8; the next five properties use bits 4 to 8, masks 16,
        /// 32, 64, 128 and 256.
        /// </summary>
        public bool ProxyWebEnable
        {
            get { return GetBit(3); }
            set { SetBit(value, 3); }
        }
        public bool ProxyWebIE
        {
            get { return GetBit(4); }
            set { SetBit(value, 4); }
        }
        public bool ProxyWebLocal
        {
            get { return GetBit(5); }
            set { SetBit(value, 5); }
        }
        public bool ProxyWebLocalAutoDetect
        {
            get { return GetBit(6); }
            set { SetBit(value, 6); }
        }
        public bool ProxyWebLocalAutoConfigScript
        {
            get { return GetBit(7); }
            set { SetBit(value, 7); }
        }
        /// <summary>
        /// Uses bit 8, mask 256; with ProxyWebEnable also set, proxySettings holds at least 8 + 256
        /// = 264.
        /// </summary>
        public bool ProxyWebLocalManual
        {
            get { return GetBit(8); }
            set { SetBit(value, 8); }
        }

        /// <summary>
        /// Shifts the chosen bit down to position 0 and tests it; for example, proxySettings 264
        /// with place 8 gives 264 &gt;&gt; 8 = 1, which is true.
        /// </summary>
        private bool GetBit(byte place) { return ((proxySettings >> place) & 1) != 0; }
        /// <summary>
        /// Changes only the struct instance it runs on; if that instance is a copy, write it back
        /// or the new bit is lost.
        /// </summary>
        private void SetBit(bool b, byte place)
        {
            if (b)
            {
                proxySettings |= ((uint)1) << place;
            }
            else
            {
                // Clears the bit with the complement mask; for example, place 4 gives ~16 =
                // 0xFFFFFFEF, which leaves every other bit as it was.
                proxySettings &= ~(((uint)1) << place);
            }
        }
    }
}
