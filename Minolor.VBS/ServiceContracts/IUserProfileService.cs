/*
 * Declares the user and profile operations, most of them keyed by mobile number: int-coded checks
 * for a user, a profile or an e-mail address, reads of a user or a profile, three differently
 * shaped saves, a password change, and presence and user-map updates.
 */
using System.Collections.Generic;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Users and their profiles: existence checks, search, saving, password and presence status.
    /// </summary>
    public interface IUserProfileService
    {
        int UserExist(string mobile);
        int ProfileExist(string mobile);
        int CheckEmail(string emailAddress);
        MinolorUser SearchMinolorUser(string mobile);
        UserProfile GetUserProfile(string mobile);
        int SaveUSer(string mobile, string emailAddress, string firstName, string lastName, string birthDate, int sex, string password);
        int SaveUserMinolor(string mobile, string firstName, string lastName, string userName, string password, long customerId);
        SaveMinolorUserResponse SaveMinolorUser(string name, string family, string mobile, string emailAddress, long groupId, int roomStatus);
        int ChangPassword(string emailAddress, string password, long customerId);
        /// <summary>
        /// ChangeStatus and UpdateUserMap answer a bool, unlike the int codes that the checks and
        /// saves return.
        /// </summary>
        bool ChangeStatus(MemberStatus status, string mobileNumber);
        bool UpdateUserMap(long userMapId);
    }
}
