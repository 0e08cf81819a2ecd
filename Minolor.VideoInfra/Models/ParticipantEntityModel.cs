/*
 * Holds a participant entity's audio and video flags, its text fields and an administrator flag as
 * change-notifying properties. Each setter compares the new value with its field and returns on a
 * match. Otherwise it stores the value and calls RaisedPropertyChanged for that property. Nothing
 * is validated or derived; callers set each field on its own.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VideoInfra.Models
{
    public class ParticipantEntityModel : ModelBase<string>
    {
        /// <summary>
        /// Fields default to false and null, so a new instance reports no audio, no video and null
        /// text until set.
        /// </summary>
        bool audio;
        bool video;
        string tenant;
        string ownerID;
        string entityID;
        string displayName;
        string description;
        string emailAddress;

        public bool Audio
        {
            get { return audio; }

            set
            {
                // Setting Audio to false on a fresh instance matches the default and returns
                // without notifying.
                if (audio == value)
                    return;

                audio = value;
                RaisedPropertyChanged(() => Audio);
            }
        }

        public bool Video
        {
            get { return video; }

            set
            {
                if (video == value)
                    return;

                video = value;
                RaisedPropertyChanged(() => Video);
            }
        }

        public string Tenant
        {
            get { return tenant; }

            set
            {
                // String == compares by value and case-sensitively: "x" to "x" is skipped, "x" to
                // "X" notifies, and null to "" notifies.
                if (tenant == value)
                    return;

                tenant = value;
                RaisedPropertyChanged(() => Tenant);
            }
        }

        public string OwnerID
        {
            get { return ownerID; }

            set
            {
                if (ownerID == value)
                    return;

                ownerID = value;
                RaisedPropertyChanged(() => OwnerID);
            }
        }

        /// <summary>
        /// Stored as given with no format check; an empty string counts as a distinct value from
        /// null here.
        /// </summary>
        public string EntityID
        {
            get { return entityID; }

            set
            {
                if (entityID == value)
                    return;

                entityID = value;
                RaisedPropertyChanged(() => EntityID);
            }
        }

        public string DisplayName
        {
            get { return displayName; }

            set
            {
                if (displayName == value)
                    return;

                displayName = value;
                RaisedPropertyChanged(() => DisplayName);
            }
        }

        public string Description
        {
            get { return description; }

            set
            {
                if (description == value)
                    return;

                description = value;
                RaisedPropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Not validated; any string, including null, is stored and announced.
        /// </summary>
        public string EmailAddress
        {
            get { return emailAddress; }

            set
            {
                if (emailAddress == value)
                    return;

                emailAddress = value;
                RaisedPropertyChanged(() => EmailAddress);
            }
        }

        /// <summary>
        /// Declared beside its property but behaves like the fields above, defaulting to false.
        /// </summary>
        bool _isAdministrator;

        public bool IsAdministrator
        {
            get { return _isAdministrator; }
            set
            {
                if (_isAdministrator == value)
                    return;

                _isAdministrator = value;
                RaisedPropertyChanged(() => IsAdministrator);
            }
        }
    }
}
