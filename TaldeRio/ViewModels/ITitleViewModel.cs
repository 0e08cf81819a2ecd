using System.Windows.Input;
using Minolor.Common.Date;
using Minolor.Core.ViewModel;

namespace TaldeRio.ViewModels
{
    /// <summary>
    /// The title bar's view model: the signed-in user, the date and the help, settings, hardware test, report and logout commands.
    /// </summary>
    public interface ITitleViewModel : IUIViewModel
    {
        string UserName { get; set; }

        ICommand HelpCommand { get; set; }

        ICommand LogoutCommand { get; set; }

        ICommand SettingsCommand { get; set; }

        ICommand TestHardwareCommand { get; set; }

        ICommand ReportCommand { get; set; }

        PersianDate CurrentDate { get; set; }

        string PersianStringDate { get; }

        CurrentWindowStatus CurrentWindowStatus { get; set; }
    }
}
