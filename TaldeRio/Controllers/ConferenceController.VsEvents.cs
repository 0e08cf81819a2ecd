/*
 * Handles screen actions and vendor video events for a conference client. Call answering and the
 * share pickers fetch their data from VendorManager on a worker task and then fill view-model
 * collections, each list ending with a "none selected" caption entry. MyVideoLogic and MyVBSlogic
 * wait a configured interval, set Status, then join a room or place a direct call. VSEventReceives
 * sorts each incoming event by its runtime type and acts on it: it updates Status, StateChart and
 * VendorManager's user and room values, opens or closes host windows, or forwards the event to
 * EscortController. Status and ViewModelCore.IsBusy are shared by all these paths, and the event
 * handler's decisions depend on what the other methods set there.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Helpers;
using Minolor.Common.Loggers;
using Minolor.Common.ServiceLocators;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Models;
using Minolor.VBS.DataContracts;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event;
using Minolor.VideoInfra.Event.OUT;
using Minolor.VideoInfra.Models;
using TaldeRio.ViewModels;

namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        // screen events to controller (virtual)
        public async void AcceptIncommingCallAction(object obj)
        {
            // startTime is never assigned, so the end log entry receives the default DateTime with
            // the same log id 1511 as the start entry.
            DateTime startTime = default(DateTime);
            Log.SetInfolog(1511, "ConferenceController_AcceptIncommingCallAction", WhoisLog.WPF_CLIENT, CategoryLog.BUSINESS, "start AcceptIncommingCall");
            // IsBusy is set before answering, so VSEventReceives rejects any further
            // IncomingCallEvent from here on; nothing in this method sets it back.
            ViewModelCore.IsBusy = true;

            // The vendor answer call runs on a worker task, and the progress window below is
            // closed only after that call has returned.
            await Task.Factory.StartNew(() => VendorManager.Instance.AnswerIncommingCall());

            Host.CloseIncommingCallProgressWindow();
            Log.SetInfolog(1511, startTime, "ConferenceController_AcceptIncommingCallAction", WhoisLog.WPF_CLIENT, CategoryLog.BUSINESS, "End AcceptIncommingCall");
        }

        /// <summary>
        /// Toggles the share panel flag and rebuilds ShareUrls each time, whether the panel is
        /// opening or closing. The URI list is fetched on a worker task. A null model, null URIs or
        /// an empty list gives a single caption entry. Otherwise the URIs come first and the
        /// caption is added last, so {a, b} becomes [a, b, caption].
        /// </summary>
        private async void ShareDeskTopModel()
        {
            // The flag flips before the fetch, so the panel state changes even when no URIs come
            // back.
            ViewModelCore.IsShareWindowPanelOpen = !ViewModelCore.IsShareWindowPanelOpen;

            var shareWindowModel =
                await Task.Factory.StartNew(() => VendorManager.Instance.GetWindowShare());
            var urllists = new ObservableCollection<string>();

            if (shareWindowModel == null || shareWindowModel.URIs == null || !shareWindowModel.URIs.Any())
            {
                urllists.Add(ResourceManager.Instance.FindStringResource("NoneSelectedItemCaption"));
            }
            else
            {
                urllists.AddRange(shareWindowModel.URIs);
                // add a null item for select
                int lastIndex = urllists.Count;
                // Inserting at Count appends, so the caption entry always sits at the end of the
                // list.
                urllists.Insert(lastIndex, ResourceManager.Instance.FindStringResource("NoneSelectedItemCaption"));
            }

            // A new collection is assigned rather than the existing one being edited, which
            // replaces the whole ShareUrls property value.
            ViewModelCore.ShareUrls = new ObservableCollection<string>(urllists);

        }

        /// <summary>
        /// Frees the GDI bitmap handle that Bitmap.GetHbitmap creates. The garbage collector does
        /// not release that handle, so each icon conversion below must call this.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteGdiObject(IntPtr hObject);

        /// <summary>
        /// Toggles the window/desktop picker. When it opens, one entry is built for each
        /// application window (with its icon), then one for each system desktop, and the caption
        /// entry is appended last. When it closes, the list holds only the caption entry. For 2
        /// windows and 1 desktop the list is [win0, win1, desk0, caption].
        /// </summary>
        private async void ShareWindows()
        {
            ViewModelCore.IsShareWindowDesktopOpen = !ViewModelCore.IsShareWindowDesktopOpen;

            if (ViewModelCore.IsShareWindowDesktopOpen)
            {
                WindowDesktopModel windowDesktopModels = await Task.Factory.StartNew(() => VendorManager.Instance.GetWindowsAndDesktops());

                ViewModelCore.WindowDesktopModels = new ObservableCollection<WindowDesktopAppModel>();
                if (windowDesktopModels != null)
                {
                    IntPtr[] appWindowIds = windowDesktopModels.AppWindowIds != null
                                    ? windowDesktopModels.AppWindowIds.ToArray()
                                    : Enumerable.Empty<IntPtr>().ToArray();

                    object[] sysDesktopIds = windowDesktopModels.SysDesktopIds != null
                        ? windowDesktopModels.SysDesktopIds.ToArray<object>()
                        : Enumerable.Empty<object>().ToArray();

                    string[] appWindowNames = windowDesktopModels.AppWindowNames != null
                        ? windowDesktopModels.AppWindowNames.ToArray()
                        : Enumerable.Empty<string>().ToArray();

                    string[] sysDesktopNames = windowDesktopModels.SysDesktopNames != null
                        ? windowDesktopModels.SysDesktopNames.ToArray()
                        : Enumerable.Empty<string>().ToArray();

                    WindowRectangleModel[] appWindowRects = windowDesktopModels.AppWindowRects != null
                        ? windowDesktopModels.AppWindowRects.ToArray()
                        : Enumerable.Empty<WindowRectangleModel>().ToArray();

                    WindowRectangleModel[] sysDesktopRects = windowDesktopModels.SysDesktopRects != null
                        ? windowDesktopModels.SysDesktopRects.ToArray()
                        : Enumerable.Empty<WindowRectangleModel>().ToArray();

                    int totalCount = 0;

                    // ElementAt reads AppWindowIds and AppWindowAppNames by index up to
                    // ApplicationWindowsCount, so both sequences need at least that many items; no
                    // catch surrounds this loop.
                    for (int appWindowIndex = 0;
                         appWindowIndex < windowDesktopModels.ApplicationWindowsCount;
                         appWindowIndex++)
                    {
                        var windowDesktopAppModel = new WindowDesktopAppModel();
                        windowDesktopAppModel.IsDesktop = false;
                        windowDesktopAppModel.Pointer = windowDesktopModels.AppWindowIds.ElementAt(appWindowIndex);
                        windowDesktopAppModel.AppName =
                            windowDesktopModels.AppWindowAppNames.ElementAt(appWindowIndex);
                        // Pointer is typed as object, so it is checked to be an IntPtr before it
                        // is unboxed to look up the window's icon.
                        if (windowDesktopAppModel.Pointer != null && windowDesktopAppModel.Pointer is IntPtr)
                        {
                            IntPtr imgHandle =
                                User32APIHelper.GetAppIconHandle(((IntPtr)windowDesktopAppModel.Pointer));
                            // A zero handle means no icon was found, and the entry is added with
                            // Icon left unset.
                            if (imgHandle != IntPtr.Zero)
                            {
                                // The icon is converted to a Bitmap, then to a GDI HBITMAP, then
                                // to a WPF BitmapSource at the bitmap's own size. The finally
                                // block deletes the HBITMAP even if the conversion throws, and the
                                // using block disposes the Bitmap.
                                using (var imgBmp = System.Drawing.Icon.FromHandle(imgHandle).ToBitmap())
                                {
                                    IntPtr hBitmap = imgBmp.GetHbitmap();
                                    try
                                    {
                                        windowDesktopAppModel.Icon = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                                            hBitmap,
                                            IntPtr.Zero,
                                            System.Windows.Int32Rect.Empty,
                                            System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(imgBmp.Width, imgBmp.Height));
                                    }
                                    finally
                                    {
                                        DeleteGdiObject(hBitmap);
                                    }
                                }
                            }

                        }
                        ViewModelCore.WindowDesktopModels.Add(windowDesktopAppModel);
                        totalCount++;
                    }

                    // Desktop entries follow all window entries. If SysDesktopIds, SysDesktopNames
                    // or SysDesktopRects is shorter than SystemDesktopsCount, ElementAt throws
                    // ArgumentOutOfRangeException and only that desktop is skipped.
                    for (int sysDesktopIndex = 0; sysDesktopIndex < windowDesktopModels.SystemDesktopsCount; sysDesktopIndex++)
                    {
                        try
                        {
                            var windowDesktopAppModel = new WindowDesktopAppModel();
                            windowDesktopAppModel.IsDesktop = true;
                            windowDesktopAppModel.Pointer = windowDesktopModels.SysDesktopIds.ElementAt<object>(sysDesktopIndex);
                            windowDesktopAppModel.Name = windowDesktopModels.SysDesktopNames.ElementAt(sysDesktopIndex);
                            // Desktops show their own name as AppName, which puts them on the same
                            // display field as application windows.
                            windowDesktopAppModel.AppName = windowDesktopAppModel.Name;
                            windowDesktopAppModel.Rect = windowDesktopModels.SysDesktopRects.ElementAt(sysDesktopIndex);
                            ViewModelCore.WindowDesktopModels.Add(windowDesktopAppModel);
                            totalCount++;
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                        }

                    }


                }
            }
            else
            {
                ViewModelCore.WindowDesktopModels = null;
                // When the picker closes, the list becomes a fresh empty collection, so only the
                // caption entry below remains.
                ViewModelCore.WindowDesktopModels = new ObservableCollection<WindowDesktopAppModel>();
            }
            // add a null item for select
            int lastIndex = ViewModelCore.WindowDesktopModels.Count;
            // Both AppName and Name carry the caption, so the "none" entry reads the same
            // whichever field the view shows.
            ViewModelCore.WindowDesktopModels.Insert(lastIndex, new WindowDesktopAppModel() { AppName = ResourceManager.Instance.FindStringResource("NoneSelectedItemCaption"), Name = ResourceManager.Instance.FindStringResource("NoneSelectedItemCaption") });
        }

        /// <summary>
        /// Runs the join on a worker task after the login retry wait. Unwrap makes the returned
        /// task finish only once the inner async lambda has finished, including DirectCallOneTime.
        /// </summary>
        private async Task MyVideoLogic(ConferenceStatus status, string mcuRoomId, string briefingRoomId, string entityID)
        {
            await Task.Factory.StartNew(async () =>
            {
                // sleep for login event
                Thread.Sleep(ConfigurationManager.GetRetryActions().DalmevelLoginRetryWaitInterval);

                // Status is assigned only after the wait, so events that arrive during the wait
                // are still judged by the previous Status.
                Status = status;
                switch (Status)
                {
                    // A briefing room joins briefingRoomId, while an MCU conference joins mcuRoomId. Any
                    // other status joins nothing.
                    case ConferenceStatus.BriefingRoom:
                        JoinToRoom(briefingRoomId);
                        break;
                    case ConferenceStatus.Calling:
                        await DirectCallOneTime(entityID);
                        break;
                    default:
                        if (Status == ConferenceStatus.InMCUConference)
                            JoinToRoom(mcuRoomId);
                        break;
                }
            }).Unwrap();
        }

        /// <summary>
        /// Same delay as MyVideoLogic, but it always places a direct call to entityID; Unwrap makes
        /// the returned task wait for that call.
        /// </summary>
        private async Task MyVBSlogic(string entityID)
        {
            await Task.Factory.StartNew(async () =>
            {
                Thread.Sleep(ConfigurationManager.GetRetryActions().DalmevelLoginRetryWaitInterval);

                // Status becomes Calling before the call starts, so connected and joined-room
                // events raised by the call fall outside the EscortController.SetActive branches
                // in VSEventReceives.
                Status = ConferenceStatus.Calling;
                await DirectCallOneTime(entityID);
            }).Unwrap();
        }

        /// <summary>
        /// Vs the event receives the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        #region Members VSEventReceives uses

        /// <summary>
        /// The state chart the last incoming or outgoing call event handed on.
        /// </summary>
        private object StateChart { get; set; }

        /// <summary>
        /// The room of the active conference and the idle room; a join to another room while
        /// leaving hides the quit-conference window.
        /// </summary>
        private string ActiveRoomId { get; set; }

        private string IdleRoomId { get; set; }

        /// <summary>
        /// The status a failed join to an MCU room falls back to.
        /// </summary>
        private ConferenceStatus StatusAfterInMCU { get; set; }

        /// <summary>
        /// Writes the message to the log through LogInfo and does nothing else.
        /// </summary>
        private void SendMessage(string message)
        {
            LogInfo(message);
        }

        private void CheckOutOfPoints()
        {
            // The "{0}" format returns the text unchanged, so this logs a fixed join-failure line.
            LogInfo(string.Format("{0}", "MCU2P2P join failed"));
        }

        /// <summary>
        /// Leaves the MCU or point-to-point conference.
        /// </summary>
        private Task SafeExitMCUorP2P()
        {
            // LeaveConference runs on a worker task; both callers in VSEventReceives block on this
            // task with GetResult until it ends.
            return Task.Factory.StartNew(LeaveConference);
        }

        /// <summary>
        /// Sets the conference view model back to its state before a conference.
        /// </summary>
        private void RestartViewModel()
        {
            UnLoadConferenceViewModel();
        }

        #endregion

        /// <summary>
        /// Sorts events by their runtime type in two groups, activity events first and then VBS
        /// events. Most matched branches return. ActivityJoinedRoomFailedEvent,
        /// ActivityChangeRateResultEvent and connected or joined events that fail the status test
        /// fall through to the later type checks, where nothing else matches. Because the method is
        /// async void, callers cannot await it.
        /// </summary>
        private async void VSEventReceives(VendorEventBase obj)
        {
            // activity connected event
            {
                if (obj is ActivityConnectedEvent)
                {
                    var connectedEventitem = obj as ActivityConnectedEvent;

                    // True only when Status is none of InBreak, Leaving, InMCUConference,
                    // BriefingRoom, Calling or PointToPointConference; for example IncomingCall
                    // passes, and the escort controller is activated.
                    if (Status != ConferenceStatus.InBreak &&
                       !(Status == ConferenceStatus.Leaving ||
                       Status == ConferenceStatus.InMCUConference ||
                       Status == ConferenceStatus.BriefingRoom ||
                       Status == ConferenceStatus.Calling ||
                       Status == ConferenceStatus.PointToPointConference))
                    {
                        SendMessage("呼叫PPC:" + connectedEventitem.entityId);

                        await EscortController.SetActive();

                        return;
                    }
                    // activite joined room event
                }
                else if (obj is ActivityJoinedRoomEvent)
                {
                    var joinedRoomEvent = obj as ActivityJoinedRoomEvent;

                    // The quit-conference window is hidden only when Status is Leaving and the
                    // joined room differs from ActiveRoomId. A join to IdleRoomId while not
                    // Leaving matches the outer test but changes nothing.
                    if (joinedRoomEvent.roomId != ActiveRoomId &&
                        (Status == ConferenceStatus.Leaving ||
                        joinedRoomEvent.roomId == IdleRoomId))
                    {
                        if (Status == ConferenceStatus.Leaving)
                        {
                            Host.HideQuitConferenceWindow();
                        }
                    }

                    // Uses the same status test as the connected event, so the escort controller
                    // is activated only outside the listed conference states.
                    if (Status != ConferenceStatus.InBreak &&
                       !(Status == ConferenceStatus.Leaving ||
                         Status == ConferenceStatus.InMCUConference ||
                         Status == ConferenceStatus.BriefingRoom ||
                         Status == ConferenceStatus.Calling ||
                         Status == ConferenceStatus.PointToPointConference))
                    {
                        await EscortController.SetActive();

                        return;
                    }
                }
                else if (obj is ActivityJoinedRoomFailedEvent)
                {
                    var joinedRoomEvent = obj as ActivityJoinedRoomFailedEvent;

                    // The only case is default, so every reason code is handled alike. The failure
                    // is logged with the room name, MCU2P2P also logs the join failure, and Status
                    // always falls back to StatusAfterInMCU.
                    switch (joinedRoomEvent.reasonCode)
                    {
                        default:
                            SendMessage("加入會議室 " + joinedRoomEvent.roomName + " 失敗");
                            if (Status == ConferenceStatus.MCU2P2P)
                            {
                                CheckOutOfPoints();
                            }
                            Status = StatusAfterInMCU;
                            break;
                    }
                }
                else if (obj is ActivityChangeRateResultEvent)
                {
                    var changeRateResultEvent = obj as ActivityChangeRateResultEvent;

                    // Only the default case exists, so every result just logs the actual rate.
                    switch (changeRateResultEvent.result)
                    {
                        default:
                            SendMessage("呼叫速率更改為: " + changeRateResultEvent.actualRate);
                            break;
                    }
                }
                else if (obj is ActivityMessageReceivedEvent)
                {
                    var activityMessageReceivedEvent = obj as ActivityMessageReceivedEvent;
                    SendMessage(string.Format("{0} 說: {1}", activityMessageReceivedEvent.fromName, activityMessageReceivedEvent.text));
                    // Any message text that contains "Lob", in any letter case, makes the client
                    // leave the conference and wait until leaving is done.
                    Regex regex = new Regex("Lob", RegexOptions.IgnoreCase);
                    if (regex.IsMatch(activityMessageReceivedEvent.text.ToLower()))
                        this.SafeExitMCUorP2P().GetAwaiter().GetResult();
                    else if ((VendorManager.Instance.MainWindowSource == ChangeRoomModeEvent.MCURoom || VendorManager.Instance.MainWindowSource == ChangeRoomModeEvent.P2PRoom) && ((VendorManager.Instance.SenderName.Trim() == activityMessageReceivedEvent.fromName.Trim() && VendorManager.Instance.ReceiverName.Trim() == activityMessageReceivedEvent.toName.Trim())
                        || (VendorManager.Instance.SenderName.Trim() == activityMessageReceivedEvent.toName.Trim() && VendorManager.Instance.ReceiverName.Trim() == activityMessageReceivedEvent.fromName.Trim())))
                        Host.ShowMainWindow();
                    // The main window is shown only in an MCU or P2P room when the message's from
                    // and to names match SenderName and ReceiverName in either direction, after
                    // trimming. For example, sender "A" and receiver "B" match both A→B and B→A.
                    return;
                }
                else if (obj is ActivityMessageSendResultEvent)
                {
                    // Send results are ignored.
                    return;
                }
                else if (obj is ActivityDisconnectedNormalEvent)
                {
                    // Both normal and failed disconnects reset the conference view model.
                    RestartViewModel();
                    return;
                }
                if (obj is ActivityDisconnectedFailedEvent)
                {
                    RestartViewModel();
                    return;
                }
                else if (obj is ActivityActiveSpeakerChangedEvent)
                {
                    var activitySpeakerChangedEvent = obj as ActivityActiveSpeakerChangedEvent;
                    SendMessage(activitySpeakerChangedEvent.displayName + " 正在說話");

                    // The speaker's display name is passed on to the escort controller.
                    await EscortController.SetActiveSpeaker(activitySpeakerChangedEvent.displayName);

                    return;
                }
                else if (obj is ActivityJoinRoomRequestEvent)
                {
                    var requestEvent = obj as ActivityJoinRoomRequestEvent;
                    SendMessage("設定IVR參數: userName=" + requestEvent.userName + ",meetingroomID=" + requestEvent.roomID);

                    // The user name and room id are stored on VendorManager, so a later room
                    // switch request can reuse this UserName.
                    VendorManager.UserName = requestEvent.userName;
                    VendorManager.RoomID = requestEvent.roomID;
                    await EscortController.RequestJoinRoom(requestEvent.userName, requestEvent.roomID);

                    return;
                }
                else if (obj is ActivityRoomSwitchRequestEvent)
                {
                    var requestEvent = obj as ActivityRoomSwitchRequestEvent;
                    SendMessage("設定IVR參數: roomname=" + requestEvent.roomname + ",roomID=" + requestEvent.roomId);

                    // A switch replaces only RoomID and joins with the UserName stored by the last
                    // join request.
                    VendorManager.RoomID = requestEvent.roomId;
                    await EscortController.RequestJoinRoom(VendorManager.UserName, requestEvent.roomId);

                    return;
                }
            }
            // VBS event
            {
                if (obj is VBSConnectedEvent)
                {
                    // Once the VBS side connects, the incoming-call, dial and client panels are
                    // closed.
                    Host.CloseIncommingCallProgressWindow();
                    Host.CloseDialConnectWindow();
                    Host.CloseClientBasePanel(this);
                    return;
                }

                if (obj is VBSDisconnectedEvent)
                {
                    // Blocks this handler until LeaveConference has finished.
                    this.SafeExitMCUorP2P().GetAwaiter().GetResult();
                    return;
                }
                if (obj is IncomingCallEvent)
                {
                    // if busy reject & return;
                    if (ViewModelCore.IsBusy)
                    {
                        // A second call that arrives while busy is rejected at once, without a
                        // window.
                        RejectIncommingCallAction(null);
                        return;
                    }

                    // following only when NOT busy
                    ViewModelCore.IsBusy = true;
                    // IncomingCall is outside the conference states, so the connected and joined
                    // events that follow will activate the escort controller.
                    Status = ConferenceStatus.IncomingCall;

                    var incomingCallevent = obj as IncomingCallEvent;

                    // The window and its accept/reject commands are built at background dispatcher
                    // priority, so StateChart below may be set before the window appears.
                    Host.RunOnDispatcherPriority(
                        this,
                        () =>
                        {
                            ViewModelCore.AcceptIncommingCallCommand = new RelayCommand(AcceptIncommingCallAction);
                            ViewModelCore.RejectIncommingCallCommand = new RelayCommand(RejectIncommingCallAction);
                            Host.ShowIncommingCallProgressWindow(incomingCallevent.Caller, ViewModelCore);
                        },
                        ActionPriority.Background);
                    // deputy StateChart & IViewModel instance value
                    StateChart = incomingCallevent.StateChart;

                    return;
                }

                if (obj is CallingEvent)
                {
                    // Stores the state chart and marks the client busy and Calling, so an incoming
                    // call that arrives during the outgoing call is rejected.
                    StateChart = (obj as CallingEvent).StateChart;
                    Status = ConferenceStatus.Calling;
                    ViewModelCore.IsBusy = true;

                    var callingEvent = obj as CallingEvent;
                    // The dial progress window gets a cancel command bound to CancelDirectCall;
                    // the dial-connect window is closed first.
                    Host.RunOnDispatcherPriority(
                        this,
                        () =>
                        {
                            Host.CloseDialConnectWindow();
                            Host.ShowDialProgressWindow(
                                callingEvent.caption,
                                new RelayCommand(CancelDirectCall));
                        },
                        ActionPriority.Background);

                    return;
                }

                if (obj is UserMessageEvent)
                {
                    // User messages are ignored.
                    return;
                }
            }
        }
    }
}
