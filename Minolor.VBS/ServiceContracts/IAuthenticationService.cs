/*
 * Declares the VBS sign-in calls, synchronous in IAuthenticationService and task-based in
 * IAuthenticationServiceAsync, where the task set covers only login, logout, the enter-code check
 * and the app check. Most checks return an int status whose meaning the implementation defines.
 */
using System.Threading.Tasks;
using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Sign-in: SMS code check, installations (apps), sessions and device (MAC address) checks.
    /// </summary>
    public interface IAuthenticationService
    {
        long Login(string mobile, string installationCode, long applicationId, long apptId);
        bool Logout(string mobile, long sessionId);
        bool AltLogout();
        /// <summary>
        /// CheckSession takes the same four arguments as Login, plus a sessionId.
        /// </summary>
        int CheckSession(string mobile, string installationCode, long applicationId, long apptId, long sessionId);
        int CheckEnterCode(string mobile, long appType, string enterCode);
        int CheckApp(string installationCode, long applicationId, long apptId);
        /// <summary>
        /// SaveApp returns a long?, so a caller must handle a null result.
        /// </summary>
        long? SaveApp(long apptId, string installationCode, string mobile);
        int SaveMacAddress(string phoneNumber, string macAddress);
        int CheckMacAddress(string phoneNumber, string macAddress);
        int UpdateMacAddress(string phoneNumber, string macAddress);
        int SaveEid(string mobileNumber, string macAddress, long apptId);
        int CheckEid(string mobileNumber, string macAddress, long apptId);
        int UpdateEid(string mobileNumber, string macAddress, long apptId, int roomStatus);
        int ServiceActivation(long agreementId, string customerName);
        int CheckMobileNumber(string mobileNumber);
    }

    /// <summary>
    /// LoginAsync and LoginTaskAsync share Login's parameters and its long result.
    /// </summary>
    public interface IAuthenticationServiceAsync
    {
        Task<long> LoginAsync(string mobile, string installationCode, long applicationId, long apptId);
        Task<long> LoginTaskAsync(string mobile, string installationCode, long applicationId, long apptId);
        Task<bool> LogoutTaskAsync(string mobile, long sessionId);
        Task<int> CheckEnterCodeTaskAsync(string mobile, long appType, string enterCode);
        Task<int> CheckAppAsync(string installationCode, long applicationId, long apptId);
    }
}
