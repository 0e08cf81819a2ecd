/*
 * Immutable result of a user roles query, holding a success flag, a reason and the returned
 * UserRole sequence.
 */
using System.Collections.Generic;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class GetUserRolesResponse : ModelBase<int>
    {
        #region Constructors
        /// <summary>
        /// UserRoles is not assigned here and keeps its default null, so readers of this form see
        /// null, not an empty sequence.
        /// </summary>
        public GetUserRolesResponse(bool success, GetUserRolesReason reason)
        {
            Reason = reason;
            Success = success;
        }

        public GetUserRolesResponse(bool success, GetUserRolesReason reason, IEnumerable<UserRole> roles)
        {
            Reason = reason;
            Success = success;
            UserRoles = roles;
        }
        #endregion
        public bool Success {get; private set;}
        public GetUserRolesReason Reason {get; private set;}
        public IEnumerable<UserRole> UserRoles {get; private set;}
    }
}
