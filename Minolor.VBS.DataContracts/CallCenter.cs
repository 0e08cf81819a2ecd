/*
 * Mutable call center model keyed by a nullable long id. It holds nullable CsprId, customer and
 * agreement numbers, plus product, call center and logo file names. Each setter stores the value
 * and calls RaisedPropertyChanged only when the value differs from the stored one.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class CallCenter : ModelBase<long?>
    {
        /// <summary>
        /// Nullable fields start as null, not 0, so an unset id is distinguishable from an id of 0.
        /// </summary>
        private long? _csprId;

        private long? _customerId;
        private long? _agreementId;
        private string _productName;
        private string _callCenterName;
        private string _logoFileName;

        public long? CsprId
        {
            get { return _csprId; }
            set
            {
                // Nullable comparison: null equals null, and null never equals a number. Switching
                // between null and any value, including 0, therefore counts as a change and makes
                // the call.
                if (_csprId == value)
                    return;
                _csprId = value;
                RaisedPropertyChanged(() => CsprId);
            }
        }

        public long? CustomerId
        {
            get { return _customerId; }
            set
            {
                if (_customerId == value)
                    return;
                _customerId = value;
                RaisedPropertyChanged(() => CustomerId);
            }
        }

        public long? AgreementId
        {
            get { return _agreementId; }
            set
            {
                if (_agreementId == value)
                    return;
                _agreementId = value;
                RaisedPropertyChanged(() => AgreementId);
            }
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                // String == compares contents, so assigning an equal string held in a different
                // instance is treated as unchanged and makes no call.
                if (_productName == value)
                    return;
                _productName = value;
                RaisedPropertyChanged(() => ProductName);
            }
        }

        public string LogoFileName
        {
            get { return _logoFileName; }
            set
            {
                if (_logoFileName == value)
                    return;
                _logoFileName = value;
                RaisedPropertyChanged(() => LogoFileName);
            }
        }

        public string CallCenterName
        {
            get { return _callCenterName; }
            set
            {
                if (_callCenterName == value)
                    return;
                _callCenterName = value;
                RaisedPropertyChanged(() => CallCenterName);
            }
        }
    }
}
