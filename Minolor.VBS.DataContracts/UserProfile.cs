/*
 * Plain profile record with auto-properties and no base class, so setting a property raises no
 * change notification.
 */
using System;

namespace Minolor.VBS.DataContracts
{
    public class UserProfile
    {
        #region Properties (18) 

        public long? CsprId { get; set; }

        public string LastName { get; set; }

        public long? CustomerId { get; set; }

        public string FirstName { get; set; }

        public string BirthDate { get; set; }

        public bool? CheckBoxSelected { get; set; }

        public string DisplayName
        {
            // Trims each name and then the joined text, so "A " and "" become "A"; if either name
            // is null, reading this throws.
            get { return (FirstName.Trim() + " " + LastName.Trim()).Trim(); }
        }

        public long? Id { get; set; }

        public string EmailAddress { get; set; }

        public long? Locked { get; set; }

        public int? MessageStatus { get; set; }

        public string MobileNumber { get; set; }

        public string Password { get; set; }

        public long? PrimaryKey { get; set; }

        public string SematShoghli { get; set; }

        public int? Sex { get; set; }

        public int? Status { get; set; }

        public int? UserType { get; set; }

        #endregion Properties 
    }
}
