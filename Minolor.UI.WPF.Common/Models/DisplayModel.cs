/*
 * Holds eight boolean display-quality selections as a bindable model keyed by an int. These are
 * best, highest display, advanced setting, limited bandwidth, highest frame count, and three
 * advanced frame-rate and resolution choices. Each setter stores its value and raises a change
 * notification only when the value changes. The class does not make the flags mutually exclusive,
 * so setting one true leaves the others as they are; any one-of-many rule has to be kept by
 * whoever sets them.
 */
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.Models
{
    public class DisplayModel : ModelBase<int>
    {
        private bool _isBestSelected;

        /// <summary>
        /// All flags start false because bool fields default to false, so no option is selected
        /// when the model is constructed.
        /// </summary>
        public bool IsBestSelected
        {
            get { return _isBestSelected; }
            set
            {
                // This guard means a two-way binding that writes back the value it just read
                // raises no further notification.
                if (_isBestSelected == value)
                {
                    return;
                }
                _isBestSelected = value;
                RaisedPropertyChanged(() => this.IsBestSelected);
            }
        }
        private bool _isHighestDisplaySelected;

        public bool IsHighestDisplaySelected
        {
            get { return _isHighestDisplaySelected; }
            set
            {
                if (_isHighestDisplaySelected == value)
                {
                    return;
                }
                _isHighestDisplaySelected = value;
                RaisedPropertyChanged(() => this.IsHighestDisplaySelected);
            }
        }
        private bool _isAdvancedSettingSelected;

        /// <summary>
        /// IsAdvancedSettingSelected is not tied to the three IsAdvanced...Selected flags below;
        /// setting it neither sets nor clears them.
        /// </summary>
        public bool IsAdvancedSettingSelected
        {
            get { return _isAdvancedSettingSelected; }
            set
            {
                if (_isAdvancedSettingSelected == value)
                {
                    return;
                }
                _isAdvancedSettingSelected = value;
                RaisedPropertyChanged(() => this.IsAdvancedSettingSelected);
            }
        }
        private bool _isLimitedBandwidthSelected;

        /// <summary>
        /// This is only a flag. The model stores no bandwidth figure alongside it.
        /// </summary>
        public bool IsLimitedBandwidthSelected
        {
            get { return _isLimitedBandwidthSelected; }
            set
            {
                if (_isLimitedBandwidthSelected == value)
                {
                    return;
                }
                _isLimitedBandwidthSelected = value;
                RaisedPropertyChanged(() => this.IsLimitedBandwidthSelected);
            }
        }
        private bool _isHighestFrameCountSelected;

        public bool IsHighestFrameCountSelected
        {
            get { return _isHighestFrameCountSelected; }
            set
            {
                if (_isHighestFrameCountSelected == value)
                {
                    return;
                }
                _isHighestFrameCountSelected = value;
                RaisedPropertyChanged(() => this.IsHighestFrameCountSelected);
            }
        }
        private bool _isAdvanced15PerSecondHDSelected;

        /// <summary>
        /// The 15-per-second HD, 30-per-second HD and 30-per-second VGA flags are independent, so
        /// two of them can be true at once unless the caller clears the others.
        /// </summary>
        public bool IsAdvanced15PerSecondHDSelected
        {
            get { return _isAdvanced15PerSecondHDSelected; }
            set
            {
                if (_isAdvanced15PerSecondHDSelected == value)
                {
                    return;
                }
                _isAdvanced15PerSecondHDSelected = value;
                RaisedPropertyChanged(() => this.IsAdvanced15PerSecondHDSelected);
            }
        }
        private bool _isAdvanced30PerSecondHDSelected;

        public bool IsAdvanced30PerSecondHDSelected
        {
            get { return _isAdvanced30PerSecondHDSelected; }
            set
            {
                if (_isAdvanced30PerSecondHDSelected == value)
                {
                    return;
                }
                _isAdvanced30PerSecondHDSelected = value;
                RaisedPropertyChanged(() => this.IsAdvanced30PerSecondHDSelected);
            }
        }
        private bool _isAdvanced30PerSecondVGASelected;

        public bool IsAdvanced30PerSecondVGASelected
        {
            get { return _isAdvanced30PerSecondVGASelected; }
            set
            {
                if (_isAdvanced30PerSecondVGASelected == value)
                {
                    return;
                }
                _isAdvanced30PerSecondVGASelected = value;
                RaisedPropertyChanged(() => this.IsAdvanced30PerSecondVGASelected);
            }
        }
    }
}
