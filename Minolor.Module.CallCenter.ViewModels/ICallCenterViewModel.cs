/*
 * Declares the bindable state and commands of the call center screen as get/set properties, so any
 * holder of the interface can both read and replace every value and command. It mirrors the
 * properties of CallCenterViewModel except MuteCamera, which only the concrete class carries. The
 * Dependency attribute on that class maps this interface to it.
 */
using System;
using System.Windows.Input;
using Minolor.Common.Collections;
using Minolor.Core.ViewModel;
using Minolor.VBS.DataContracts;

namespace Minolor.Module.CallCenter.ViewModels
{
    /// <summary>
    /// Extends IUIViewModel, so whatever that base contract requires is also part of this one. A
    /// property added to the view model needs a matching declaration here to be reachable through
    /// the interface.
    /// </summary>
    public interface ICallCenterViewModel : IUIViewModel
    {
        bool IsInRoom { get; set; }
        Uri HtmlSource { get; set; }    
        int QueueLength { get; set; }
        bool IsInCallMode { get; set; }
        bool CanBackToRole { get; set; }
        bool IsInCancelMode { get; set; }
        int OnlineOperatorCount { get; set; }
        ICommand RefreshCommand { get; set; }
        ICommand NextCallCommand { get; set; }
        ICommand DisconnectCallCommand { get; set; }
        ICommand BackStateCommand { get; set; }
        bool CanShowCallToOperator { get; set; }
        ICommand MuteCameraCommand { get; set; }
        bool CanBackToCallCenterList { get; set; }
        ICommand MuteMicrophoneCommand { get; set; }
        UserCallCenter CurrentOperator { get; set; }
        ICommand CallToOperatorCommand { get; set; }
        UserRole SelectedCallCenterRole { get; set; }
        string CallersQueueStatusMessage { get; set; }
        ICommand EnterToOperatorRoomCommand { get; set; }
        CallCenterNotification Notification { get; set; }
        ICommand CancelCallToOperatorCommand { get; set; }
        ICommand SelectCallCenterRoleCommand { get; set; }
        ICommand EnterToCallCenterByRoleCommand { get; set; }
        ICommand EnterToCallerCallCenterCommand { get; set; }
        ICommand BackToCallerCallCentersCommand { get; set; }
        ObservableCollection<UserRole> UserRoles { get; set; }
        ICommand BackToOperatorCallCentersCommand { get; set; }
        ICommand EnterToOperatorCallCenterCommand { get; set; }
        ICommand BackFromOperatorConferenceCommand { get; set; }
        ICommand BackToUserRoleSelectionPageCommand { get; set; }
        DequeueCallCenterResponse CurrentParticipant { get; set; }
        ObservableCollection<CallerInfo> WaitingCallersList { get; set; }
        /// <summary>
        /// Written in full because, inside this file's namespace, the bare name CallCenter binds to
        /// the enclosing Minolor.Module.CallCenter namespace.
        /// </summary>
        Minolor.VBS.DataContracts.CallCenter CurrentCallCenter { get; set; }
        ObservableCollection<Minolor.VBS.DataContracts.CallCenter> CallCenters { get; set; }
        ObservableCollection<UserCallCenter> Operators { get; set; }
        /// <summary>
        /// CallERS...
        /// </summary>
        bool CanGoNext { get; set; }
        bool CanGoDisConnected { get; set; }
    }
}
