/*
 * Mutable model of one caller keyed by a long id. It holds camera and microphone flags, selection
 * and current-caller flags, a mobile number, a display name and a room id. Every property uses the
 * same guarded setter: it returns without calling RaisedPropertyChanged when the value is
 * unchanged. Otherwise it stores the value and makes that call with the property's lambda.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class CallerInfo : ModelBase<long>
    {
        /// <summary>
        /// Flags start false, strings start null and RoomId starts at 0.
        /// </summary>
        private bool _hasCamera;
        private bool _isCurrent;
        private bool _isSelect;
        private string _mobileNumber;
        private bool _hasMicrophone;
        private string _displayName;
        private long _roomId;

        #region Properties

        public bool HasCamera
        {
            get { return _hasCamera; }
            set
            {
                // For bools, setting true twice makes one call, on the first change from the
                // default false; setting false on a fresh instance makes none.
                if (_hasCamera == value)
                    return;
                _hasCamera = value;
                RaisedPropertyChanged(() => HasCamera);
            }
        }

        public bool IsCurrent
        {
            get { return _isCurrent; }
            set
            {
                if (_isCurrent == value)
                    return;
                _isCurrent = value;
                RaisedPropertyChanged(() => IsCurrent);
            }
        }

        public bool IsSelect
        {
            get { return _isSelect; }
            set
            {
                if (_isSelect == value)
                    return;
                _isSelect = value;
                RaisedPropertyChanged(() => IsSelect);
            }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                // String == compares contents, so reassigning the same number text makes no call;
                // null to null is also a no-op.
                if (_mobileNumber == value)
                    return;
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }

        public bool HasMicrophone
        {
            get { return _hasMicrophone; }
            set
            {
                if (_hasMicrophone == value)
                    return;
                _hasMicrophone = value;
                RaisedPropertyChanged(() => HasMicrophone);
            }
        }

        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (_displayName == value)
                    return;
                _displayName = value;
                RaisedPropertyChanged(() => DisplayName);
            }
        }
        
        
 

        public long RoomId
        {
            get { return _roomId; }
            set
            {
                // Because RoomId starts at 0, assigning 0 to a fresh instance counts as no change
                // and makes no call.
                if (_roomId == value)
                    return;
                _roomId = value;
                RaisedPropertyChanged(() => RoomId);
            }
        }
       #endregion
    }
}
