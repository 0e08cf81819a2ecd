using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Core.ViewModel;
using Minolor.VideoInfra.Models;

namespace Minolor.UI.WPF.Common.ViewModels
{
    /// <summary>
    /// The conference chat panel's view model: the participants to write to, the message being
    /// typed, the history and the unread count.
    /// </summary>
    public interface IConferenceChatViewModel : IUIViewModel
    {
        string ChatMessage { get; set; }
        string MessageHistory { get; set; }
        bool IsOpenChatView { get; set; }
        int UnReadMessageCount { get; set; }
        ObservableCollection<Participant> Participants { get; set; }
        Participant SelectedParticipant { get; set; }
        ICommand SendMessageCommand { get; set; }
        ICommand DisableChatCommand { get; set; }
    }
}
