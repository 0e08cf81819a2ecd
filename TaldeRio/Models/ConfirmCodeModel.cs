/*
 * Holds the area code, mobile number and confirmation code for a confirmation step as
 * change-notifying properties on a Guid-keyed model base; each setter skips equal values,
 * otherwise stores and notifies.
 */
using System;
using Minolor.Common.Data.Model;

namespace TaldeRio.Models
{
    public class ConfirmCodeModel : ModelBase<Guid>
    {
        /// <summary>
        /// The area code and mobile number start as empty strings, so bindings read "" rather than
        /// null before any input; the confirmation code starts null.
        /// </summary>
        private string _mobileNumber = string.Empty;
        private string _areaCode = string.Empty;
        private string _confirmationCode;

        public string AreaCode
        {
            get { return _areaCode; }
            set
            {
                if (_areaCode == value) return;
                _areaCode = value;
                RaisedPropertyChanged(() => AreaCode);
            }
        }
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber == value) return;
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }


        public string ConfirmationCode
        {
            get { return _confirmationCode; }
            set
            {
                if(_confirmationCode == value )return;
                _confirmationCode = value;
                RaisedPropertyChanged(()=>ConfirmationCode);
            }
        }
    }
}
