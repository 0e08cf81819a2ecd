using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page where the user enters the mobile number to get a confirmation code.
    /// </summary>
    public interface IGetConfirmationCodeView : IView
    {
    }
}
