/*
 * Holds a URI and a name as change-notifying properties. Their setters skip equal values and
 * otherwise call RaisedPropertyChanged.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VideoInfra.Models
{
    public class Participant : ModelBase<string>
    {
        string _uri;
        string _name;

        public string URI
        {
            get { return _uri; }

            set
            {
                // Strings compare by value, so assigning an equal string held in another instance
                // does not notify.
                if (_uri == value)
                    return;

                _uri = value;
                RaisedPropertyChanged(() => URI);
            }
        }

        public string Name
        {
            get { return _name; }
 
            set
            {
                if (_name == value)
                    return;

                _name = value;
                RaisedPropertyChanged(() => Name);
            }
        }    
    }
}
