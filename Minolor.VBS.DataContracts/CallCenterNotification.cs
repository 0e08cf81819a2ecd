/*
 * Mutable pair of a URL and a notification text. Each setter skips a value equal to the stored
 * one; otherwise it stores the new value and calls RaisedPropertyChanged for that property.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class CallCenterNotification : ModelBase<int>
    {
        private string _url;
        private string _notification;


        public string Url
        {
            get { return _url;}
            set
            {
                // Comparison is by string contents, and null to null is also a no-op.
                if (_url == value)
                    return;
                _url=value;
                RaisedPropertyChanged(()=>Url);
            }
            
        }

        public string Notification
        {
            get {return _notification;}
            set
            {
                if (_notification==value)
                    return;
                _notification=value;
                RaisedPropertyChanged(()=>Notification);
            }
        }
    }
}
