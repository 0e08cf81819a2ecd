/*
 * Holds four unsigned bandwidth figures (maximum, audio, video and application) as a bindable
 * model keyed by a string. Each setter stores the new value and raises a change notification only
 * when it differs, so repeated identical updates do not refresh bindings.
 */
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.Models
{
    public class ConferenceBandwidthInfoModel : ModelBase<string>
    {
        private uint _bandwidthMax;

        /// <summary>
        /// Values are uint, so none can go negative, and nothing here checks that the per-stream
        /// figures fit within the maximum.
        /// </summary>
        public uint BandwidthMax
        {
            get { return _bandwidthMax; }
            set
            {
                if (_bandwidthMax == value)
                {
                    return;
                }
                _bandwidthMax = value;
                RaisedPropertyChanged(() => this.BandwidthMax);
            }
        }
        private uint _bandwidthAudio;

        /// <summary>
        /// This property is spelled BandWidthAudio with a capital W, unlike the others, and
        /// bindings must use that exact name.
        /// </summary>
        public uint BandWidthAudio
        {
            get { return _bandwidthAudio; }
            set
            {
                if (_bandwidthAudio == value)
                {
                    return;
                }
                _bandwidthAudio = value;
                RaisedPropertyChanged(() => this.BandWidthAudio);
            }
        }
        private uint _bandwidthVideo;

        public uint BandwidthVideo
        {
            get { return _bandwidthVideo; }
            set
            {
                if (_bandwidthVideo == value)
                {
                    return;
                }
                _bandwidthVideo = value;
                RaisedPropertyChanged(() => this.BandwidthVideo);
            }
        }
        private uint _bandwidthApplication;

        public uint BandwidthApplication
        {
            get { return _bandwidthApplication; }
            set
            {
                if (_bandwidthApplication == value)
                {
                    return;
                }
                _bandwidthApplication = value;
                RaisedPropertyChanged(() => this.BandwidthApplication);
            }
        }
    }
}
