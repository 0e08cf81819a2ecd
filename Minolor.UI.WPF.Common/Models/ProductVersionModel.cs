/*
 * Holds a product version string, its release date as a PersianDate, release notes and an update
 * server address as a bindable model keyed by an int. Each setter notifies only when the new value
 * differs from the stored one. The version stays a plain string, so this model does no parsing or
 * ordering of versions.
 */
using Minolor.Common.Data.Model;
using Minolor.Common.Date;
using System;

namespace Minolor.UI.WPF.Common.Models
{
    public class ProductVersionModel : ModelBase<int>
    {
        private string _version;

        public string Version
        {
            get { return _version; }
            set
            {
                if (_version == value)
                {
                    return;
                }
                _version = value;
                RaisedPropertyChanged(() => this.Version);
            }
        }


        private PersianDate _releaseDate;

        public PersianDate ReleaseDate
        {
            get { return _releaseDate; }
            set
            {
                // PersianDate is compared with ==, which uses the type's operator overload if it
                // defines one and reference equality otherwise. Without an overload, an equal date
                // in a new instance still counts as a change.
                if (_releaseDate == value)
                {
                    return;
                }
                _releaseDate = value;
                RaisedPropertyChanged(() => this.ReleaseDate);
            }
        }

        private string _releaseDescription;

        public string ReleaseDescription
        {
            get { return _releaseDescription; }
            set
            {
                if (_releaseDescription == value)
                {
                    return;
                }
                _releaseDescription = value;
                RaisedPropertyChanged(() => this.ReleaseDescription);
            }
        }

        private string _updateServerAddress;

        public string UpdateServerAddress
        {
            get { return _updateServerAddress; }
            set
            {
                // The address is stored as given and is not checked to be a valid URI.
                if (_updateServerAddress == value)
                {
                    return;
                }
                _updateServerAddress = value;
                RaisedPropertyChanged(() => this.UpdateServerAddress);
            }
        }
    }
}
