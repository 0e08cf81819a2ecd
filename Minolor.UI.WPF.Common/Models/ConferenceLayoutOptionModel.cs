/*
 * A bindable layout choice keyed by an int; it carries only a display caption, which raises a
 * change notification whenever it actually changes.
 */
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.Models
{
    public class ConferenceLayoutOptionModel : ModelBase<int>
    {
        private string _caption;

        public string Caption
        {
            get { return _caption; }
            set
            {
                if (_caption == value)
                {
                    return;
                }
                _caption = value;
                RaisedPropertyChanged(() => this.Caption);
            }
        }
    }
}
