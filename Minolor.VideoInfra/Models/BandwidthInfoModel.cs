/*
 * Holds sixteen unsigned bandwidth figures as change-notifying properties. For both send and
 * receive there is an Avail and an Actual value for Max, Video, Audio and Application. Each setter
 * compares the incoming value with its backing field and returns early on a match. Otherwise it
 * stores the value and calls RaisedPropertyChanged with a lambda naming that property. No figure
 * is derived from another, so callers must set every property they want changed.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VideoInfra.Models
{
    public class BandwidthInfoModel : ModelBase<int>
    {
        /// <summary>
        /// Backing fields start at zero, so a fresh instance reports 0 for every figure. Setting a
        /// non-zero value first notifies; setting 0 first does not.
        /// </summary>
        private uint _availSendBwMax;
        private uint _availRecvBwMax;
        private uint _actualRecvBwMax;
        private uint _actualSendBwMax;
        private uint _availRecvBwVideo;
        private uint _availRecvBwAudio;
        private uint _availSendBwVideo;
        private uint _availSendBwAudio;
        private uint _actualSendBwVideo;
        private uint _actualSendBwAudio;
        private uint _actualRecvBwVideo;
        private uint _actualRecvBwAudio;
        private uint _availRecvBwApplication;
        private uint _availSendBwApplication;
        private uint _actualSendBwApplication;
        private uint _actualRecvBwApplication;

        /// <summary>
        /// Not recomputed from the send Video, Audio or Application figures. Setting those to 500,
        /// 64 and 100 leaves this at whatever was last assigned to it.
        /// </summary>
        public uint AvailSendBwMax
        {
            get { return _availSendBwMax; }

            set
            {
                // Equal values return before notification: assigning 300 twice raises one change,
                // not two.
                if (_availSendBwMax == value)
                    return;

                _availSendBwMax = value;
                // Notification comes after the field is written, so a listener reading
                // AvailSendBwMax sees the new value.
                RaisedPropertyChanged(() => AvailSendBwMax);
            }
        }

        /// <summary>
        /// Receive-side counterpart of AvailSendBwMax; the two are independent, and neither bounds
        /// the other.
        /// </summary>
        public uint AvailRecvBwMax
        {
            get { return _availRecvBwMax; }

            set
            {
                if (_availRecvBwMax == value)
                    return;

                _availRecvBwMax = value;
                RaisedPropertyChanged(() => AvailRecvBwMax);
            }
        }

        /// <summary>
        /// Not clamped to AvailRecvBwMax: an Actual of 900 beside an Avail of 800 is stored as
        /// given.
        /// </summary>
        public uint ActualRecvBwMax
        {
            get { return _actualRecvBwMax; }

            set
            {
                if (_actualRecvBwMax == value)
                    return;

                _actualRecvBwMax = value;
                RaisedPropertyChanged(() => ActualRecvBwMax);
            }
        }

        /// <summary>
        /// The uint type keeps this non-negative; a caller casting -1 unchecked would pass
        /// 4294967295, which is stored as is.
        /// </summary>
        public uint ActualSendBwMax
        {
            get { return _actualSendBwMax; }

            set
            {
                if (_actualSendBwMax == value)
                    return;

                _actualSendBwMax = value;
                RaisedPropertyChanged(() => ActualSendBwMax);
            }
        }

        /// <summary>
        /// Per-media values do not feed the Max properties; changing this raises a notification
        /// only for AvailSendBwVideo.
        /// </summary>
        public uint AvailSendBwVideo
        {
            get { return _availSendBwVideo; }

            set
            {
                if (_availSendBwVideo == value)
                    return;

                _availSendBwVideo = value;
                RaisedPropertyChanged(() => AvailSendBwVideo);
            }
        }

        /// <summary>
        /// Independent of the video and application figures; no sum across media is kept anywhere
        /// in the class.
        /// </summary>
        public uint AvailSendBwAudio
        {
            get { return _availSendBwAudio; }

            set
            {
                if (_availSendBwAudio == value)
                    return;

                _availSendBwAudio = value;
                RaisedPropertyChanged(() => AvailSendBwAudio);
            }
        }

        /// <summary>
        /// The lambda must name this same property; naming another would announce a change to the
        /// wrong one.
        /// </summary>
        public uint AvailRecvBwVideo
        {
            get { return _availRecvBwVideo; }

            set
            {
                if (_availRecvBwVideo == value)
                    return;

                _availRecvBwVideo = value;
                RaisedPropertyChanged(() => AvailRecvBwVideo);
            }
        }

        /// <summary>
        /// Starts at 0 like every field here, so setting 0 on a fresh instance returns without
        /// notifying.
        /// </summary>
        public uint AvailRecvBwAudio
        {
            get { return _availRecvBwAudio; }

            set
            {
                if (_availRecvBwAudio == value)
                    return;

                _availRecvBwAudio = value;
                RaisedPropertyChanged(() => AvailRecvBwAudio);
            }
        }

        /// <summary>
        /// Actual values are not checked against their Avail counterpart, so this may exceed
        /// AvailSendBwVideo.
        /// </summary>
        public uint ActualSendBwVideo
        {
            get { return _actualSendBwVideo; }

            set
            {
                if (_actualSendBwVideo == value)
                    return;

                _actualSendBwVideo = value;
                RaisedPropertyChanged(() => ActualSendBwVideo);
            }
        }

        /// <summary>
        /// Set on its own; updating it leaves ActualSendBwMax and the Avail figures untouched.
        /// </summary>
        public uint ActualSendBwAudio
        {
            get { return _actualSendBwAudio; }

            set
            {
                if (_actualSendBwAudio == value)
                    return;

                _actualSendBwAudio = value;
                RaisedPropertyChanged(() => ActualSendBwAudio);
            }
        }

        /// <summary>
        /// Receive-side video figure; a change here notifies only ActualRecvBwVideo listeners.
        /// </summary>
        public uint ActualRecvBwVideo
        {
            get { return _actualRecvBwVideo; }

            set
            {
                if (_actualRecvBwVideo == value)
                    return;

                _actualRecvBwVideo = value;
                RaisedPropertyChanged(() => ActualRecvBwVideo);
            }
        }

        /// <summary>
        /// No relation to AvailRecvBwAudio is enforced; both are stored as assigned.
        /// </summary>
        public uint ActualRecvBwAudio
        {
            get { return _actualRecvBwAudio; }

            set
            {
                if (_actualRecvBwAudio == value)
                    return;

                _actualRecvBwAudio = value;
                RaisedPropertyChanged(() => ActualRecvBwAudio);
            }
        }

        /// <summary>
        /// Application figure, kept separately from the video and audio figures with no totals
        /// derived.
        /// </summary>
        public uint AvailRecvBwApplication
        {
            get { return _availRecvBwApplication; }

            set
            {
                if (_availRecvBwApplication == value)
                    return;

                _availRecvBwApplication = value;
                RaisedPropertyChanged(() => AvailRecvBwApplication);
            }
        }

        /// <summary>
        /// Independent of AvailSendBwMax; raising this does not raise the Max.
        /// </summary>
        public uint AvailSendBwApplication
        {
            get { return _availSendBwApplication; }

            set
            {
                if (_availSendBwApplication == value)
                    return;

                _availSendBwApplication = value;
                RaisedPropertyChanged(() => AvailSendBwApplication);
            }
        }

        /// <summary>
        /// Equal assignment returns early; only a differing value writes and notifies.
        /// </summary>
        public uint ActualSendBwApplication
        {
            get { return _actualSendBwApplication; }

            set
            {
                if (_actualSendBwApplication == value)
                    return;

                _actualSendBwApplication = value;
                RaisedPropertyChanged(() => ActualSendBwApplication);
            }
        }

        /// <summary>
        /// Last of the sixteen; same compare, store, notify sequence as the others.
        /// </summary>
        public uint ActualRecvBwApplication
        {
            get { return _actualRecvBwApplication; }

            set
            {
                if (_actualRecvBwApplication == value)
                    return;

                _actualRecvBwApplication = value;
                RaisedPropertyChanged(() => ActualRecvBwApplication);
            }
        }
    }
}
