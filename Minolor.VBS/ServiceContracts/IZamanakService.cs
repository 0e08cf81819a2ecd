using Minolor.VBS.DataContracts;

namespace Minolor.VBS.ServiceContracts
{
    /// <summary>
    /// Messages sent to the user by the back end: SMS codes, Zamanak messages and e-mail.
    /// </summary>
    public interface IZamanakService
    {
        SendSmsResponse SendSms(string mobile);
        int SendZamanak(string mobile, long apptId);
        int SendEmail(string mobile, long apptId, string email);
    }
}
