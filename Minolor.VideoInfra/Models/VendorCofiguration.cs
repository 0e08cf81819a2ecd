/*
 * Holds a vendor's settings as one change-notifying model: a proxy object, a device-settings
 * object, a video preference, a numeric proxy setting and a set of Boolean switches. Every
 * property follows one pattern. The getter returns its private field. The setter returns early
 * when the new value equals the stored one; otherwise it stores the value and calls the base
 * class's RaisedPropertyChanged with a lambda naming that property. The constructor creates only
 * the proxy and device objects, so every other value starts at its type default and all switches
 * start false.
 */
using System;

using Minolor.Common.Data.Model;
using System.Linq.Expressions;

namespace Minolor.VideoInfra.Models
{
    /// <summary>
    /// Derives from ModelBase&lt;Int32&gt;, which supplies RaisedPropertyChanged; this class never
    /// uses the Int32 type argument itself.
    /// </summary>
    public class VendorCofiguration : ModelBase<Int32>
    {
        #region Instance Variables

        /// <summary>
        /// Both object-typed fields are filled by the constructor, so Proxy and Device are non-null
        /// after construction until a caller assigns null.
        /// </summary>
        private ProxyModel _proxy;
        private DeviceSettingModel _device;
        /// <summary>
        /// The constructor does not set this, so it starts at the enum's zero member, BEST_QUALITY.
        /// </summary>
        private VideoPreferences _videoPrefrences;
        /// <summary>
        /// Starts at 0; this class puts no range on it, so any UInt32 is stored as given.
        /// </summary>
        private UInt32 _proxySettings;
        private Boolean _enableLogging;
        private Boolean _enableAudioAGC;
        private Boolean _enableLogWindow;
        private Boolean _enableEntryTone;
        private Boolean _enableAutoStart;
        /// <summary>
        /// Read and written only by the EnableRendering property.
        /// </summary>
        private Boolean _enableRecording;
        private Boolean _enableAutoAnswer;
        private Boolean _enableForceProxy;
        private Boolean _enableEulaAgreed;
        private Boolean _enableEchoDetection;
        private Boolean _enableBackgrounding;
        private Boolean _enableFullScreenVideo;
        private Boolean _selfViewLoopbackPolicy;
        private Boolean _enableHideCameraOnJoin;
        private Boolean _enableEchoCancellation;
        private Boolean _enableMuteSpeakerOnJoin;
        private Boolean _enableFullDisplaySharing;
        private Boolean _enableMuteMicrophoneOnJoin;
        private Boolean _showToolbarInFullScreenVideo;
        private Boolean _enableShowConfParticipantName;

        #endregion //Instance Variables

        #region Constructors & finalizers

        /// <summary>
        /// Assigns through the setters rather than the fields, so the equality check and
        /// RaisedPropertyChanged already run here once for each new object.
        /// </summary>
        public VendorCofiguration()
        {
            this.Proxy = new ProxyModel();
            this.Device = new DeviceSettingModel();
        }

        #endregion //Constructors & finalizers

        #region Instance Methods

        /// <summary>
        /// The == check compares references unless ProxyModel overloads it. Assigning the same
        /// instance is therefore a no-op, and edits made inside the held object neither pass
        /// through this setter nor notify from here.
        /// </summary>
        public ProxyModel Proxy
        {
            get { return _proxy; }
            set
            {
                if (_proxy == value)
                {
                    return;
                }

                _proxy = value;
                RaisedPropertyChanged(() => this.Proxy);
            }
        }

        /// <summary>
        /// Follows the same rule as Proxy; null is accepted and stored, and it replaces the
        /// instance the constructor created.
        /// </summary>
        public DeviceSettingModel Device
        {
            get { return _device; }
            set
            {
                if (_device == value)
                {
                    return;
                }

                _device = value;
                RaisedPropertyChanged(() => this.Device);
            }
        }

        /// <summary>
        /// Enum comparison is by value, so an integer cast that matches no named member is still
        /// stored and notified. For example, (VideoPreferences)5 differs from the default
        /// BEST_QUALITY and passes the check.
        /// </summary>
        public VideoPreferences VideoPrefrences
        {
            get { return _videoPrefrences; }
            set
            {
                if (_videoPrefrences == value)
                {
                    return;
                }

                _videoPrefrences = value;
                RaisedPropertyChanged(() => this.VideoPrefrences);
            }
        }

        /// <summary>
        /// Example: on a new instance the field is 0, so setting 0 returns early without notifying,
        /// while setting 1 stores it and calls RaisedPropertyChanged once.
        /// </summary>
        public UInt32 ProxySettings
        {
            get { return _proxySettings; }
            set
            {
                if (_proxySettings == value)
                {
                    return;
                }

                _proxySettings = value;
                RaisedPropertyChanged(() => this.ProxySettings);
            }
        }

        /// <summary>
        /// Setting false on a new instance raises nothing because the field already starts false;
        /// toggling true and then false raises two notifications.
        /// </summary>
        public Boolean EnableLogging
        {
            get { return _enableLogging; }
            set
            {
                if (_enableLogging == value)
                {
                    return;
                }

                _enableLogging = value;
                RaisedPropertyChanged(() => this.EnableLogging);
            }
        }

        public Boolean EnableAudioAGC
        {
            get { return _enableAudioAGC; }
            set
            {
                if (_enableAudioAGC == value)
                {
                    return;
                }

                _enableAudioAGC = value;
                RaisedPropertyChanged(() => this.EnableAudioAGC);
            }
        }

        public Boolean EnableLogWindow
        {
            get { return _enableLogWindow; }
            set
            {
                if (_enableLogWindow == value)
                {
                    return;
                }

                _enableLogWindow = value;
                RaisedPropertyChanged(() => this.EnableLogWindow);
            }
        }

        public Boolean EnableEntryTone
        {
            get { return _enableEntryTone; }
            set
            {
                if (_enableEntryTone == value)
                {
                    return;
                }

                _enableEntryTone = value;
                RaisedPropertyChanged(() => this.EnableEntryTone);
            }
        }

        /// <summary>
        /// Like the other switches, this class only stores the value and acts on none of them.
        /// </summary>
        public Boolean EnableAutoStart
        {
            get { return _enableAutoStart; }
            set
            {
                if (_enableAutoStart == value)
                {
                    return;
                }

                _enableAutoStart = value;
                RaisedPropertyChanged(() => this.EnableAutoStart);
            }
        }

        /// <summary>
        /// The lambda names EnableRendering, so the notification carries this property's name while
        /// the value lives in _enableRecording.
        /// </summary>
        public Boolean EnableRendering
        {
            get { return _enableRecording; }
            set
            {
                if (_enableRecording == value)
                {
                    return;
                }

                _enableRecording = value;
                RaisedPropertyChanged(() => this.EnableRendering);
            }
        }

        public Boolean EnableAutoAnswer
        {
            get { return _enableAutoAnswer; }
            set
            {
                if (_enableAutoAnswer == value)
                {
                    return;
                }

                _enableAutoAnswer = value;
                RaisedPropertyChanged(() => this.EnableAutoAnswer);
            }
        }

        public Boolean EnableForceProxy
        {
            get { return _enableForceProxy; }
            set
            {
                if (_enableForceProxy == value)
                {
                    return;
                }

                _enableForceProxy = value;
                RaisedPropertyChanged(() => this.EnableForceProxy);
            }
        }

        /// <summary>
        /// A Boolean switch like the rest; nothing in this class checks it before other settings
        /// change.
        /// </summary>
        public Boolean EnableEulaAgreed
        {
            get { return _enableEulaAgreed; }
            set
            {
                if (_enableEulaAgreed == value)
                {
                    return;
                }

                _enableEulaAgreed = value;
                RaisedPropertyChanged(() => this.EnableEulaAgreed);
            }
        }

        /// <summary>
        /// Independent of EnableEchoCancellation; setting one never changes the other.
        /// </summary>
        public Boolean EnableEchoDetection
        {
            get { return _enableEchoDetection; }
            set
            {
                if (_enableEchoDetection == value)
                {
                    return;
                }

                _enableEchoDetection = value;
                RaisedPropertyChanged(() => this.EnableEchoDetection);
            }
        }

        public Boolean EnableBackgrounding
        {
            get { return _enableBackgrounding; }
            set
            {
                if (_enableBackgrounding == value)
                {
                    return;
                }

                _enableBackgrounding = value;
                RaisedPropertyChanged(() => this.EnableBackgrounding);
            }
        }

        public Boolean EnableFullScreenVideo
        {
            get { return _enableFullScreenVideo; }
            set
            {
                if (_enableFullScreenVideo == value)
                {
                    return;
                }

                _enableFullScreenVideo = value;
                RaisedPropertyChanged(() => this.EnableFullScreenVideo);
            }
        }

        /// <summary>
        /// A plain Boolean with the same early-return setter, starting false.
        /// </summary>
        public Boolean SelfViewLoopbackPolicy
        {
            get { return _selfViewLoopbackPolicy; }
            set
            {
                if (_selfViewLoopbackPolicy == value)
                {
                    return;
                }

                _selfViewLoopbackPolicy = value;
                RaisedPropertyChanged(() => this.SelfViewLoopbackPolicy);
            }
        }

        public Boolean EnableHideCameraOnJoin
        {
            get { return _enableHideCameraOnJoin; }
            set
            {
                if (_enableHideCameraOnJoin == value)
                {
                    return;
                }

                _enableHideCameraOnJoin = value;
                RaisedPropertyChanged(() => this.EnableHideCameraOnJoin);
            }
        }

        public Boolean EnableEchoCancellation
        {
            get { return _enableEchoCancellation; }
            set
            {
                if (_enableEchoCancellation == value)
                {
                    return;
                }

                _enableEchoCancellation = value;
                RaisedPropertyChanged(() => this.EnableEchoCancellation);
            }
        }

        /// <summary>
        /// Independent of EnableMuteMicrophoneOnJoin; each is set and notified on its own.
        /// </summary>
        public Boolean EnableMuteSpeakerOnJoin
        {
            get { return _enableMuteSpeakerOnJoin; }
            set
            {
                if (_enableMuteSpeakerOnJoin == value)
                {
                    return;
                }

                _enableMuteSpeakerOnJoin = value;
                RaisedPropertyChanged(() => this.EnableMuteSpeakerOnJoin);
            }
        }

        public Boolean EnableFullDisplaySharing
        {
            get { return _enableFullDisplaySharing; }
            set
            {
                if (_enableFullDisplaySharing == value)
                {
                    return;
                }

                _enableFullDisplaySharing = value;
                RaisedPropertyChanged(() => this.EnableFullDisplaySharing);
            }
        }

        public Boolean EnableMuteMicrophoneOnJoin
        {
            get { return _enableMuteMicrophoneOnJoin; }
            set
            {
                if (_enableMuteMicrophoneOnJoin == value)
                {
                    return;
                }

                _enableMuteMicrophoneOnJoin = value;
                RaisedPropertyChanged(() => this.EnableMuteMicrophoneOnJoin);
            }
        }

        public Boolean ShowToolbarInFullScreenVideo
        {
            get { return _showToolbarInFullScreenVideo; }
            set
            {
                if (_showToolbarInFullScreenVideo == value)
                {
                    return;
                }

                _showToolbarInFullScreenVideo = value;
                RaisedPropertyChanged(() => this.ShowToolbarInFullScreenVideo);
            }
        }

        /// <summary>
        /// The lambda must name this same property. A setter copied without updating its lambda
        /// would pass another property's expression to RaisedPropertyChanged.
        /// </summary>
        public Boolean EnableShowConfParticipantName
        {
            get { return _enableShowConfParticipantName; }
            set
            {
                if (_enableShowConfParticipantName == value)
                {
                    return;
                }

                _enableShowConfParticipantName = value;
                RaisedPropertyChanged(() => this.EnableShowConfParticipantName);
            }
        }
        #endregion //Instance Methods
    }
}
