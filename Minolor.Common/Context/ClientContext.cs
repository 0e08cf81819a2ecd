using System.Collections;
using Minolor.Common.Data.Model;

namespace Minolor.Common.Context
{
    /// <summary>
    /// State of the running client. Session maps the keys of SessionKeys to their values and reads
    /// a missing key as null.
    /// </summary>
    public sealed class ClientContext
    {
        private static readonly ClientContext _current = new ClientContext();

        private ClientContext()
        {
            Session = Hashtable.Synchronized(new Hashtable());
        }

        public static ClientContext Current
        {
            get { return _current; }
        }

        public Hashtable Session { get; private set; }

        public object CurrentAccount { get; set; }

        /// <summary>
        /// The signed-in user, taken from the session's mobile number and area code; null while no
        /// mobile number is in the session.
        /// </summary>
        public User GetUser()
        {
            var mobile = Session[SessionKeys.MOBILE_NUMBER_SESSION_KEY];
            if (mobile == null)
            {
                return null;
            }
            return new User
            {
                MobileNumber = mobile.ToString(),
                AreaCode = System.Convert.ToString(Session[SessionKeys.Area_Code_SESSION_KEY])
            };
        }
    }
}
