/*
 * Contract for the conference controller: Join and Call methods start a room or call, paired Mute
 * and UnMute methods switch media, window methods place and size the conference window, and Set
 * methods hand in callbacks, a participant view and strategies. Status is a ConferenceStatus whose
 * alias names share values, so Status == Idle holds exactly when Status == None.
 */
using System;
using System.Collections.Generic;
using Minolor.Common.Patterns;
using Minolor.Core.Controller;
using Minolor.Core.View;
using Minolor.UI.WPF.Common.Behaviors;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.UI.WPF.Common.Views;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Models;

namespace Minolor.UI.WPF.Common.Controllers
{
    /// <summary>
    /// The conference as the program and the modules drive it: joining rooms and calls, the media
    /// controls, the conference window, and the callbacks and strategies a module hooks in.
    /// </summary>
    public interface IConferenceController : IUIController
    {
        #region Properties

        bool IsInConference { get; }

        ConferenceStatus Status { get; }

        int GetWidth { get; }

        /// <summary>
        /// Redeclared with new to narrow the IUIController member to IConferenceView, saving
        /// callers a cast; ViewModelCore below does the same.
        /// </summary>
        new IConferenceView ViewCore { get; }

        new IConferenceViewModel ViewModelCore { get; }

        IWindowShareBehavior WindowShareBehavior { get; }
        #endregion
        #region Methods

        void JoinToOwnRoom(long groupId);

        void JoinToMemberRoom(string memberMobile, long groupId);

        void JoinToMeetingRoom(long scheduleId, string roomId);

        void JoinToCallCenterRoom(long callCenterId, Action<long> success);

        void DirectCallToMember(string memberNumber, string memberName, long groupId);

        /// <summary>
        /// The outcome arrives through callbacks, not a return value: failed carries nothing,
        /// completed carries a long.
        /// </summary>
        void CallToOperator(long callCenterId, Action failed, Action<long> completed);

        void CancelCallToCallCenter(Action completed);

        void LeaveConference();

        /// <summary>
        /// Each Mute method has an UnMute partner; no property here reports the current state.
        /// </summary>
        void MuteMicrophone();

        void UnMuteMicrophone();

        void MuteCamera();

        void UnMuteCamera();

        void MuteShare();

        void UnMuteShare();

        void BlockRecorder();

        void UnBlockRecorder();

        void ControlCamera(string displayName, CameraControlCommand command);

        void ShowConferenceWindow();

        void HideConferenceWindow();

        void ShowConferenceInfo();

        void ActivateWindow();

        void MoveWindow(int left, int top);

        void SetSize(double width, double height);

        void SetToolBarVisibility(bool visible);

        /// <summary>
        /// The handle and the rectangle are untyped (IntPtr, object), so callers must know the
        /// concrete type behind them.
        /// </summary>
        IntPtr GetMediaPanelHandle();

        object GetMediaRectangle();

        void SetConferenceParticipantView(IView view);

        void SetParticipantResolver(IChatParticipantResolver resolver);

        void SetConferenceActiveCallback(Action callback);

        void SetConferenceEndCallback(Action callback);

        void SetConferenceFailedCallback(Action callback);

        void SetParticipantConferenceactiveCallback(Action callback);

        void SetParticipantsChangedCallback(Action<IEnumerable<Participant>> callback);

        /// <summary>
        /// The operator id comes as a string, unlike the long call-center ids elsewhere.
        /// </summary>
        void SetReceivedCallCenterOperatorIdCallback(Action<string> callback);

        /// <summary>
        /// Takes any IStrategy, such as the module behaviors that extend it.
        /// </summary>
        void SetAfterShowConferenceStrategy(IStrategy afterShowStratgey);

        void SetAfterHideConferenceStrategy(IStrategy afterHideStrategy);
        #endregion
    }
}
