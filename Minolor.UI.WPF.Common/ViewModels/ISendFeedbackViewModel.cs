using System.Windows.Input;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;

namespace Minolor.UI.WPF.Common.ViewModels
{
    /// <summary>
    /// The feedback form's view model: the form, one error text per field and the send command.
    /// </summary>
    public interface ISendFeedbackViewModel : IUIViewModel
    {
        FeedbackModel FeedbackModel { get; set; }
        string ReportNameErrorMessage { get; set; }
        string ReportEmailErrorMessage { get; set; }
        string ReportPhoneNumberErrorMessage { get; set; }
        string ReportDescriptionErrorMessage { get; set; }
        ICommand SendFeedbackCommand { get; set; }
    }
}
