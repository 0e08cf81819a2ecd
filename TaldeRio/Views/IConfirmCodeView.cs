using Minolor.Core.View;

namespace TaldeRio.Views
{
    /// <summary>
    /// Page where the user enters the SMS confirmation code.
    /// </summary>
    public interface IConfirmCodeView : IView
    {
    }
}
