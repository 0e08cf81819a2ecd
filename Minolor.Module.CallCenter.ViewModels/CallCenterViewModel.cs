/*
 * Holds the state of a call center screen as bindable properties: flags such as IsInRoom and
 * IsInCallMode, counts, the current call center, operator, participant and role, the lists behind
 * them, and the commands a view invokes. The class has no logic of its own. Other code assigns the
 * commands and writes the values, and each setter reports the change through the base class's
 * RaisedPropertyChanged so bound views refresh. Most setters return early when the new value
 * equals the stored one, so writing the same value again raises nothing. CanGoNext,
 * CanGoDisConnected and MuteCamera raise on every write. Every reference property starts as null
 * until something assigns it.
 */
using System;
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.VBS.DataContracts;

namespace Minolor.Module.CallCenter.ViewModels
{
    /// <summary>
    /// The attribute registers this class as the implementation of ICallCenterViewModel with
    /// singletone set to true. MuteCamera is not declared on that interface, so code that holds
    /// only the interface cannot read or write it.
    /// </summary>
    [Dependency(typeof(ICallCenterViewModel), typeof(CallCenterViewModel),singletone:true)]
    public class CallCenterViewModel : UIViewModel, ICallCenterViewModel
    {
        /// <summary>
        /// Backing fields, one per public property. The commands, collections and other
        /// reference-typed fields among them stay null until some other code assigns them through
        /// the setters.
        /// </summary>
        private bool _isInRoom;
        private bool _canGoNext;
        private bool _canGoDisConnected;
        private Uri _htmlSource;
        private int _queueLength;
        private bool _isInCallMode;
        private bool _canBackToRole;
        private bool _isInCancelMode;
        private int _onlineOperatorCount;
        private bool _muteCamera;
        private ICommand _refreshCommand;
        private ICommand _nextCallCommand;
        private ICommand _backStateCommand;
        private bool _canShowCallToOperator;
        private ICommand _muteCameraCommand;
        private ICommand _enterToRoomCommand;
        private bool _canBackToCallCenterList;
        private ICommand _muteMicrophoneCommand;
        private UserCallCenter _currentOperator;
        private ICommand _callToOperatorCommand;
        private UserRole _selectedCallCenterRole;
        private ICommand _disconnectCallCommand;
        private string _callersQueueStatusMessage;
        private CallCenterNotification _notification;
        private ICommand _selectCallCenterRoleCommand;
        private ICommand _cancelCallToOperatorCommand;
        private ICommand _enterToCallCenterByRoleCommand;
        private ICommand _enterToCallerCallCenterCommand;
        private ICommand _backToCallerCallCentersCommand;
        private ObservableCollection<UserRole> _userRoles;
        private ICommand _backToOperatorCallCentersCommand;
        private ICommand _enterToOperatorCallCenterCommand;
        private ICommand _backFromOperatorConferenceCommand;
        private ICommand _backToUserRoleSelectionPageCommand;
        private DequeueCallCenterResponse _currentParticipant;
        private ObservableCollection<CallerInfo> _waitingCallersList;
        /// <summary>
        /// The type is written out in full because, inside namespace
        /// Minolor.Module.CallCenter.ViewModels, the bare name CallCenter binds to the enclosing
        /// Minolor.Module.CallCenter namespace before the using directive for
        /// Minolor.VBS.DataContracts is consulted.
        /// </summary>
        private Minolor.VBS.DataContracts.CallCenter _currentCallCenter;
        private ObservableCollection<Minolor.VBS.DataContracts.CallCenter> _callCenters;
        private ObservableCollection<UserCallCenter> _operators;

        /// <summary>
        /// Unlike most properties here, this setter has no equality check, so assigning false when
        /// the value is already false still raises a change notification.
        /// </summary>
        public bool CanGoNext
        {
            get { return _canGoNext; }
            set
            {
                _canGoNext = value;
                // The property is named through a lambda instead of a string, so the compiler
                // checks the name and renaming the property keeps the notification in step.
                RaisedPropertyChanged(() => CanGoNext);
            }
        }

        public bool CanGoDisConnected
        {
            get { return _canGoDisConnected; }
            set
            {
                _canGoDisConnected = value;
                RaisedPropertyChanged(() => CanGoDisConnected);
            }
        }
        
        /// <summary>
        /// This setter also raises on every write. It is the only property of the class that
        /// ICallCenterViewModel does not declare.
        /// </summary>
        public bool MuteCamera
        {
            get { return _muteCamera; }
            set
            {
                _muteCamera = value; 
                RaisedPropertyChanged(() => MuteCamera);
            }
        }
        public bool IsInRoom
        {
            get { return _isInRoom; }
            set
            {
                // The early return keeps a write of the current value from reaching
                // RaisedPropertyChanged, which avoids redundant refreshes of anything bound to
                // this property.
                if (_isInRoom == value)
                    return;
                _isInRoom = value;
                RaisedPropertyChanged(() => IsInRoom);
            }
        }

        public Uri HtmlSource
        {
            get { return _htmlSource; }
            set
            {
                // System.Uri overloads ==, so two distinct Uri instances for the same address
                // compare equal and the second assignment is ignored. A null compared with a
                // non-null Uri is unequal, so clearing the source still notifies.
                if (_htmlSource == value)
                    return;

                _htmlSource = value;
                RaisedPropertyChanged(() => HtmlSource);
            }
        }

        /// <summary>
        /// The count is stored on its own and is separate from WaitingCallersList. Nothing in this
        /// class keeps the two in step.
        /// </summary>
        public int QueueLength
        {
            get { return _queueLength; }
            set
            {
                // Example: with QueueLength at 3, setting 3 again returns here with no
                // notification, while setting 4 stores the value and notifies once.
                if (_queueLength == value)
                    return;

                _queueLength = value;
                RaisedPropertyChanged(() => QueueLength);
            }
        }

        public bool IsInCallMode
        {
            get { return _isInCallMode; }
            set
            {
                if (_isInCallMode == value)
                    return;

                _isInCallMode = value;
                RaisedPropertyChanged(() => IsInCallMode);
            }
        }

        public bool CanBackToRole
        {
            get { return _canBackToRole; }
            set
            {
                if (_canBackToRole == value)
                    return;
                _canBackToRole = value;
                RaisedPropertyChanged(() => CanBackToRole);
            }
        }

        public bool IsInCancelMode
        {
            get { return _isInCancelMode; }
            set
            {
                if (_isInCancelMode == value)
                    return;
                _isInCancelMode = value;
                RaisedPropertyChanged(() => IsInCancelMode);
            }
        }

        public int OnlineOperatorCount
        {
            get { return _onlineOperatorCount; }
            set
            {
                if (_onlineOperatorCount == value)
                    return;

                _onlineOperatorCount = value;
                RaisedPropertyChanged(() => OnlineOperatorCount);
            }
        }

        /// <summary>
        /// Commands have public setters, so whichever object assigns them decides what they do.
        /// Assigning the same instance again is ignored by the check below.
        /// </summary>
        public ICommand RefreshCommand
        {
            get { return _refreshCommand; }
            set
            {
                if (_refreshCommand == value)
                    return;
                _refreshCommand = value;
                RaisedPropertyChanged(() => RefreshCommand);
            }
        }

        public ICommand NextCallCommand
        {
            get { return _nextCallCommand; }
            set
            {
                if (_nextCallCommand == value)
                    return;
                _nextCallCommand = value;
                RaisedPropertyChanged(() => NextCallCommand);
            }
        }

        public ICommand BackStateCommand
        {
            get { return _backStateCommand; }
            set
            {
                if (_backStateCommand == value)
                    return;
                _backStateCommand = value;
                RaisedPropertyChanged(() => BackStateCommand);
            }
        }

        public bool CanShowCallToOperator
        {
            get { return _canShowCallToOperator; }
            set
            {
                if (_canShowCallToOperator == value)
                    return;

                _canShowCallToOperator = value;
                RaisedPropertyChanged(() => CanShowCallToOperator);
            }
        }

        public ICommand MuteCameraCommand
        {
            get { return _muteCameraCommand; }
            set
            {
                if (_muteCameraCommand == value)
                    return;
                _muteCameraCommand = value; 
                RaisedPropertyChanged(() => MuteCameraCommand);
            }
        }

        public bool CanBackToCallCenterList
        {
            get { return _canBackToCallCenterList; }
            set
            {
                if (_canBackToCallCenterList == value)
                    return;
                _canBackToCallCenterList = value;
                RaisedPropertyChanged(() => CanBackToCallCenterList);
            }
        }

        public ICommand MuteMicrophoneCommand
        {
            get { return _muteMicrophoneCommand; }
            set
            {
                if (_muteMicrophoneCommand == value)
                    return;
                _muteMicrophoneCommand = value;
                RaisedPropertyChanged(() => MuteMicrophoneCommand);
            }
        }
       

        public UserCallCenter CurrentOperator
        {
            get { return _currentOperator; }
            set
            {
                // For these data contract types, == is whatever the type defines. Without an
                // overload it compares references, so a new object with identical content still
                // counts as a change and notifies.
                if (_currentOperator == value)
                    return;

                _currentOperator = value;
                RaisedPropertyChanged(() => CurrentOperator);
            }
        }

        public ICommand CallToOperatorCommand
        {
            get { return _callToOperatorCommand; }
            set
            {
                if (_callToOperatorCommand == value)
                    return;
                _callToOperatorCommand = value;
                RaisedPropertyChanged(() => CallToOperatorCommand);
            }
        }

        public UserRole SelectedCallCenterRole
        {
            get { return _selectedCallCenterRole; }
            set
            {
                if (_selectedCallCenterRole == value)
                    return;
                _selectedCallCenterRole = value;
                RaisedPropertyChanged(() => SelectedCallCenterRole);
            }
        }

        public ICommand DisconnectCallCommand
        {
            get { return _disconnectCallCommand; }
            set
            {
                if (_disconnectCallCommand == value)
                    return;
                _disconnectCallCommand = value;
                RaisedPropertyChanged(() => DisconnectCallCommand);
            }
        }

        public string CallersQueueStatusMessage
        {
            get { return _callersQueueStatusMessage; }
            set
            {
                // String == compares contents, so assigning an equal string built elsewhere does
                // not notify. Null and the empty string compare unequal, so switching between them
                // does notify.
                if (_callersQueueStatusMessage == value)
                    return;
                _callersQueueStatusMessage = value;
                RaisedPropertyChanged(() => CallersQueueStatusMessage);
            }
        }

        /// <summary>
        /// The public name and the backing field _enterToRoomCommand differ. The notification uses
        /// the public name, which is the name a binding listens for.
        /// </summary>
        public ICommand EnterToOperatorRoomCommand
        {
            get { return _enterToRoomCommand; }
            set
            {
                if (_enterToRoomCommand == value)
                    return;
                _enterToRoomCommand = value;
                RaisedPropertyChanged(() => EnterToOperatorRoomCommand);
            }
        }

        public CallCenterNotification Notification
        {
            get { return _notification; }
            set
            {
                if (_notification == value)
                    return;
                _notification = value;
                RaisedPropertyChanged(() => Notification);
            }
        }

        public ICommand SelectCallCenterRoleCommand
        {
            get { return _selectCallCenterRoleCommand; }
            set
            {
                if (_selectCallCenterRoleCommand == value)
                    return;
                _selectCallCenterRoleCommand = value;
                RaisedPropertyChanged(() => SelectCallCenterRoleCommand);
            }
        }

        public ICommand CancelCallToOperatorCommand
        {
            get { return _cancelCallToOperatorCommand; }
            set
            {
                if (_cancelCallToOperatorCommand == value)
                    return;
                _cancelCallToOperatorCommand = value;
                RaisedPropertyChanged(() => CancelCallToOperatorCommand);
            }
        }

        public ICommand EnterToCallCenterByRoleCommand
        {
            get { return _enterToCallCenterByRoleCommand; }
            set
            {
                if (_enterToCallCenterByRoleCommand == value)
                    return;
                _enterToCallCenterByRoleCommand = value;
                RaisedPropertyChanged(() => EnterToCallCenterByRoleCommand);
            }
        }

        public ICommand EnterToCallerCallCenterCommand
        {
            get { return _enterToCallerCallCenterCommand; }
            set
            {
                if (_enterToCallerCallCenterCommand == value)
                    return;
                _enterToCallerCallCenterCommand = value;
                RaisedPropertyChanged(() => EnterToCallerCallCenterCommand);
            }
        }

        public ICommand BackToCallerCallCentersCommand
        {
            get { return _backToCallerCallCentersCommand; }
            set
            {
                if (_backToCallerCallCentersCommand == value)
                    return;
                _backToCallerCallCentersCommand = value;
                RaisedPropertyChanged(() => BackToCallerCallCentersCommand);
            }
        }

        /// <summary>
        /// The check only sees the collection reference. Adding or removing items in the existing
        /// collection never passes through this setter, so those changes reach the view only
        /// through the collection's own notifications, if it raises any.
        /// </summary>
        public ObservableCollection<UserRole> UserRoles
        {
            get { return _userRoles; }
            set
            {
                if (_userRoles == value)
                    return;
                _userRoles = value;
                RaisedPropertyChanged(() => UserRoles);
            }
        }

        public ICommand BackToOperatorCallCentersCommand
        {
            get { return _backToOperatorCallCentersCommand; }
            set
            {
                if (_backToOperatorCallCentersCommand == value)
                    return;
                _backToOperatorCallCentersCommand = value;
                RaisedPropertyChanged(() => BackToOperatorCallCentersCommand);
            }
        }

        public ICommand EnterToOperatorCallCenterCommand
        {
            get { return _enterToOperatorCallCenterCommand; }
            set
            {
                if (_enterToOperatorCallCenterCommand == value)
                    return;
                _enterToOperatorCallCenterCommand = value;
                RaisedPropertyChanged(() => EnterToOperatorCallCenterCommand);
            }
        }

        public ICommand BackFromOperatorConferenceCommand
        {
            get { return _backFromOperatorConferenceCommand; }
            set
            {
                if (_backFromOperatorConferenceCommand == value)
                    return;
                _backFromOperatorConferenceCommand = value;
                RaisedPropertyChanged(() => BackFromOperatorConferenceCommand);
            }
        }

        public ICommand BackToUserRoleSelectionPageCommand
        {
            get { return _backToUserRoleSelectionPageCommand; }
            set
            {
                if (_backToUserRoleSelectionPageCommand == value)
                    return;
                _backToUserRoleSelectionPageCommand = value;
                RaisedPropertyChanged(() => BackToUserRoleSelectionPageCommand);
            }
        }

        public DequeueCallCenterResponse CurrentParticipant
        {
            get { return _currentParticipant; }
            set
            {
                if (_currentParticipant == value)
                    return;
                _currentParticipant = value;
                RaisedPropertyChanged(() => CurrentParticipant);
            }
        }

        public ObservableCollection<CallerInfo> WaitingCallersList
        {
            get { return _waitingCallersList; }
            set
            {
                if (_waitingCallersList == value)
                    return;
                _waitingCallersList = value;
                RaisedPropertyChanged(() => WaitingCallersList);
            }
        }

        /// <summary>
        /// The type is fully qualified for the same reason as its field. Equality here is by
        /// reference unless the contract type overloads ==.
        /// </summary>
        public Minolor.VBS.DataContracts.CallCenter CurrentCallCenter
        {
            get { return _currentCallCenter; }
            set
            {
                if (_currentCallCenter == value)
                    return;
                _currentCallCenter = value;
                RaisedPropertyChanged(() => CurrentCallCenter);
            }
        }


        public ObservableCollection<Minolor.VBS.DataContracts.CallCenter> CallCenters
        {
            get { return _callCenters; }
            set
            {
                if (_callCenters == value)
                    return;
                _callCenters = value;
                RaisedPropertyChanged(() => CallCenters);
            }
        }

        /// <summary>
        /// Replacing Operators with a new collection notifies once. OnlineOperatorCount is a
        /// separate property, and nothing in this class updates it from this list.
        /// </summary>
        public ObservableCollection<UserCallCenter> Operators
        {
            get { return _operators; }
            set
            {
                if (_operators == value)
                    return;
                _operators = value;
                RaisedPropertyChanged(() => Operators);
            }
        }
    }
}
