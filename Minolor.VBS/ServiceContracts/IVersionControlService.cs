using System.Threading.Tasks;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// The latest client version known to the back end.
    /// </summary>
    public interface IVersionControlService
    {
        string CheckVersion(string userName, string password, string currentVersion);
    }

    public interface IVersionControlServiceAsync
    {
        Task<string> CheckVersionAsync(string userName, string password, string currentVersion);
        Task<string> CheckVersionTaskAsync(string userName, string password, string currentVersion);
    }
}
