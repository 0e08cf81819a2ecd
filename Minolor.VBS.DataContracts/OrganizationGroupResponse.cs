/*
 * Result of an organizational-group query: a success flag, a reason code and the groups, all set
 * by a constructor and read-only from outside.
 */
using System.Collections.Generic;
using System.Linq;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class OrganizationGroupResponse : ModelBase<int>
    {
        #region Constructors (2) 

        /// <summary>
        /// Chains to the full constructor with Enumerable.Empty, so Groups is an empty sequence
        /// rather than null when no groups are passed.
        /// </summary>
        public OrganizationGroupResponse(bool success, OrganizationalGroupReason reason)
            : this(success, reason, Enumerable.Empty<OrganizationalGroup>())
        {
        }

        public OrganizationGroupResponse(bool success, OrganizationalGroupReason reason,
            IEnumerable<OrganizationalGroup> groups)
        {
            Reason = reason;
            // Stores the passed sequence without enumerating it.
            Groups = groups;
            IsSuccess = success;
        }

        #endregion Constructors 

        #region Properties (3) 

        public bool IsSuccess { get; private set; }
        public IEnumerable<OrganizationalGroup> Groups { get; private set; }
        public OrganizationalGroupReason Reason { get; private set; }

        #endregion Properties 
    }
}
