/*
 * Pairs a mobile number with a call-center role and a selection flag, on ModelBase<long>, and
 * exposes a localized role description looked up through ResourceManager.
 */
using Minolor.Common.Data.Model;
using Minolor.Core.Resource;

namespace Minolor.VBS.DataContracts
{
    public class UserRole : ModelBase<long>
    {
        #region Fields (3) 

        private bool _isSelected;
        private string _mobileNumber;
        /// <summary>
        /// Defaults to Unknown (0), for which RoleDescription is empty.
        /// </summary>
        private UserCallCenterRole _role;

        #endregion Fields 

        #region Properties (4) 

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                RaisedPropertyChanged(() => IsSelected);
            }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber == value)
                    return;
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }

        public string RoleDescription
        {
            get
            {
                // Callee has the same value as Operator, so it takes the Operator branch.
                switch (Role)
                {
                    case UserCallCenterRole.Caller:
                        // Looks up the resource key named after the role; the lookup runs on every
                        // read of RoleDescription.
                        return ResourceManager.Instance.FindStringResource("Caller");

                    case UserCallCenterRole.Supervisor:
                        return ResourceManager.Instance.FindStringResource("Supervisor");

                    case UserCallCenterRole.Operator:
                        return ResourceManager.Instance.FindStringResource("Operator");

                    // Unknown, CallCenterMember, Admin and SystemAdmin, and any unnamed value, all
                    // return an empty string.
                    default:
                        return string.Empty;
                }
            }
        }

        public UserCallCenterRole Role
        {
            get { return _role; }
            set
            {
                if (_role == value)
                    return;
                _role = value;
                // Only Role is passed to RaisedPropertyChanged, not RoleDescription, even though
                // the description depends on it.
                RaisedPropertyChanged(() => Role);
            }
        }

        #endregion Properties 
    }
}
