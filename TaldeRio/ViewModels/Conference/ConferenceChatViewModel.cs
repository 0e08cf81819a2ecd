/*
 * Backs a conference chat view. It holds the message being typed, the history text, whether the
 * chat panel is open, the participant list with its current selection, three commands and an
 * unread counter. The counter drives VisibilityNotification: a positive count shows the
 * notification and any other count hides it. The commands are plain settable properties; nothing
 * here creates or runs them. The Dependency attribute pairs IConferenceChatViewModel with this
 * class.
 */
using System.Windows;
using System.Windows.Input;

using Minolor.Common.Collections;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;

using Minolor.UI.WPF.Common.ViewModels;
using Minolor.VideoInfra.Models;

namespace TaldeRio.ViewModels.Conference

{
    [Dependency(typeof(IConferenceChatViewModel), typeof(ConferenceChatViewModel), true)]
    public class ConferenceChatViewModel : UIViewModel, IConferenceChatViewModel
    {
        #region Private Members

        /// <summary>
        /// Starts Hidden to match the unread count's default of 0. A later assignment of 0 returns
        /// early and would never hide it.
        /// </summary>
        Visibility _visibilityNotification = Visibility.Hidden;

        private string _chatMessage;
        private bool _isOpenChatView;
        private string _messageHistory;
        private int _unReadMessageCount;
        private ICommand _disableChatCommand;
        private ICommand _sendMessageCommand;
        private ICommand _conferenceChatCommand;
        private Participant _selectedParticipant;
        private ObservableCollection<Participant> _participants;

        #endregion

        public Visibility VisibilityNotification
        {
            get { return _visibilityNotification; }
            set
            {
                // This setter has no equality check, unlike the others, so every assignment raises
                // a notification. That includes the ones from UnReadMessageCount where the
                // visibility does not change. Setting it directly can leave it out of step with
                // the count.
                _visibilityNotification = value;
                RaisedPropertyChanged(() => VisibilityNotification);
            }
        }
        #region Public Properties

        public string ChatMessage
        {
            get { return _chatMessage; }
            set
            {
                if (_chatMessage == value) return;
                _chatMessage = value;
                RaisedPropertyChanged(() => ChatMessage);
            }
        }


        /// <summary>
        /// The history is one string replaced as a whole; each new text notifies once.
        /// </summary>
        public string MessageHistory
        {
            get { return _messageHistory; }
            set
            {
                if (_messageHistory == value) return;
                _messageHistory = value;
                RaisedPropertyChanged(() => MessageHistory);
            }
        }

        public bool IsOpenChatView
        {
            get { return _isOpenChatView; }
            set
            {
                if (_isOpenChatView == value) return;
                _isOpenChatView = value;
                RaisedPropertyChanged(() => IsOpenChatView);
            }
        }

        public ICommand DisableChatCommand
        {
            get { return _disableChatCommand; }
            set
            {
                if (_disableChatCommand == value) return;
                _disableChatCommand = value;
                RaisedPropertyChanged(() => DisableChatCommand);
            }
        }

        public ICommand SendMessageCommand
        {
            get { return _sendMessageCommand; }
            set
            {
                if (_sendMessageCommand == value) return;
                _sendMessageCommand = value;
                RaisedPropertyChanged(() => SendMessageCommand);
            }
        }

        /// <summary>
        /// The selection is not checked against Participants. It can hold a participant missing
        /// from the list, and it stays set when the list is replaced.
        /// </summary>
        public Participant SelectedParticipant
        {
            get { return _selectedParticipant; }
            set
            {
                if (_selectedParticipant == value)
                    return;
                _selectedParticipant = value;
                RaisedPropertyChanged(() => SelectedParticipant);
            }
        }

        /// <summary>
        /// Only replacing the whole collection goes through this setter; adding or removing
        /// participants inside it does not.
        /// </summary>
        public ObservableCollection<Participant> Participants
        {
            get { return _participants; }
            set
            {
                if (_participants == value) return;
                _participants = value;
                RaisedPropertyChanged(() => Participants);
            }
        }

        public ICommand ConferenceChatCommand
        {
            get { return _conferenceChatCommand; }
            set
            {
                if (_conferenceChatCommand == value)
                    return;
                _conferenceChatCommand = value;
                RaisedPropertyChanged(() => ConferenceChatCommand);
            }
        }

        public int UnReadMessageCount
        {
            get { return _unReadMessageCount; }
            set
            {
                if (_unReadMessageCount == value) return;
                _unReadMessageCount = value;
                // Any count above zero shows the badge, and zero or a negative value hides it. For
                // example, 3 gives Visible, then 0 gives Hidden. Visibility is set before
                // UnReadMessageCount is announced, so listeners see the badge change first.
                if (_unReadMessageCount > 0)
                {
                    VisibilityNotification = Visibility.Visible;
                }
                else
                {
                    VisibilityNotification = Visibility.Hidden;
                }
                RaisedPropertyChanged(() => UnReadMessageCount);
               
            }
        }
        #endregion
    }


}
