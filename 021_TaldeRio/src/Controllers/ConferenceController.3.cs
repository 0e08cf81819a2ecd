using Microsoft.Threading.Tasks;
using Minolor.Common;
using Minolor.Common.Collections;
using Minolor.Common.Commands;
using Minolor.Common.Context;
using Minolor.Common.Loggers;
using Minolor.Common.Messaging;
using Minolor.Common.Messaging.Actions;
using Minolor.Common.Patterns;
using Minolor.Common.RestClient.Exceptions;
using Minolor.Configuration;
using Minolor.Core.Controller;
using Minolor.Core.Resource;
using Minolor.Core.ViewModel;
using Minolor.Exception;
using Minolor.UI.WPF.Common;
using Minolor.UI.WPF.Common.Controllers;
using Minolor.UI.WPF.Common.Helpers;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Common.Resolvers;
using Minolor.UI.WPF.Common.ViewModels;
using Minolor.VBS.Contracts;
using Minolor.VBS.DataContracts;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event;
using Minolor.VideoInfra.Models;
using TaldeRio.Host;
using TaldeRio.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Dispatcher = Minolor.UI.WPF.Common.Dispatcher;
using MessageBoxResult = Minolor.UI.WPF.Common.MessageBoxResult;

namespace TaldeRio.Controllers
{
    public partial class ConferenceController : UIController, IConferenceController
    {
        public void SetParticipants(IEnumerable<Participant> participants)
        {
            if (_participantsChangedCallback != null)
            {
                _participantsChangedCallback(participants);
            }
            var allChatParticipantCaption = ResourceManager.Instance.FindStringResource("AllChatParticipantCaption");
            var allParticipant = new Participant()
            {
                URI = "all",
                Name = allChatParticipantCaption
            };
            if (participants == null || !participants.Any())
            {
                participants = new ObservableCollection<Participant>();
            }
            var myName = VendorManager.Instance.GetCurrentUser().DisplayName;
            var newParticipants = new ObservableCollection<Participant>(participants.Where(p => !p.Name.ToLower().Trim().Equals(myName.ToLower())));
            if (_applicationSettingsHelper.GetSetting().NotifyEntrance)
            {
                var joinedParticipants = newParticipants.Except(_participants);
                var droppedParticipants = _participants.Except(newParticipants);
                var context = (MainController)Minolor.Common.ServiceLocators.IocContainer.Instance.Resolve<IMainController>();
                foreach (var item in joinedParticipants)
                {
                    context.ViewCore.ShowInfoTooltip(string.Format(ResourceManager.Instance.FindStringResource("Joined"), item.Name));
                }
                foreach (var item in droppedParticipants)
                {
                    context.ViewCore.ShowInfoTooltip(string.Format(ResourceManager.Instance.FindStringResource("Left"), item.Name));
                }
            }
            _participants = newParticipants;
            var chatTempParticipants = new ObservableCollection<Participant>(_participants);
           
            Dispatcher.InvokeAsync(() =>
            {
                var lastParticipantSeleced = "all";
                if (ChatViewModel.SelectedParticipant != null)
                {
                    lastParticipantSeleced = ChatViewModel.SelectedParticipant.URI;
                }
                ChatViewModel.Participants = new ObservableCollection<Participant>();
                ChatViewModel.Participants.Add(allParticipant);
                ChatViewModel.SelectedParticipant = ChatViewModel.Participants.SingleOrDefault();
                ChatViewModel.Participants.AddRange(chatTempParticipants);
                var selectedParticipant = ChatViewModel.Participants.SingleOrDefault(p => p.URI.ToLower().ToLower().Equals(lastParticipantSeleced.ToLower()));
                if (selectedParticipant != null)
                {
                    ChatViewModel.SelectedParticipant = selectedParticipant;
                }
                else
                {
                    ChatViewModel.SelectedParticipant = ChatViewModel.Participants.SingleOrDefault(p => p.URI.ToLower().Equals("all"));
                }
            });
            if (participants != null && participants.Any() && participants.Count() > 1)
            {
                if (ViewModelCore.PreviewMode != LayoutPreviewMode.Dock)
                {
                    if (_firstPreviewChanged == false)
                    {
                        _firstPreviewChanged = true;
                        SetPIPPreviewMode();
                    }
                }
            }
            else if (participants == null || !participants.Any() || participants.Count() <= 1)
            {
                _firstPreviewChanged = false;
                SetDockPreviewMode();
            }
           
        }

        private void ChangeLayoutOptionAction(ConferenceLayoutOptionModel obj)
        {
            if (obj == null)
            {
                return;
            }
            var caption = obj.Caption.ToLower();
            if (caption.Equals(ResourceManager.Instance.FindStringResource("ShowAllLayouCaption").ToLower()))
            {
                VendorManager.Instance.ParticipantsLimit(_conferenceParticipantLimit);
            }
            else
            {
                if (string.IsNullOrEmpty(caption))
                {
                    return;
                }
                VendorManager.Instance.ParticipantsLimit(int.Parse(caption));
            }
            ViewModelCore.IsOpenLayoutOption = false;
        }

        private void SendChatMessage(Participant participant, string participantName)
        {
            var myName = ClientContext.Current.Session["displayName"].ToString().ToLower();
                        
            this.lastParticipantPublicMessage = string.Empty;
            var channel = ChannelFactory.GetChannelIfExists(ChannelTypes.RabbitMQChannel);
            RabbitMQChannel rabbitMQChannel = channel as RabbitMQChannel;
            if (participant.URI.Trim().Equals("all"))
            {
                ChatViewModel.Participants.Where(p=>!p.URI.Trim().ToLower().Equals("all")).ToList().ForEach(p =>
                {
                    var destination = GetDetination(p);
                    if (string.IsNullOrEmpty(destination.Trim()))
                    {
                        return;
                    }
                    rabbitMQChannel.SendPublicChatMessage(destination, myName, ChatViewModel.ChatMessage);
                    LogInfo(string.Format("پیغام {0} (عمومی) برای {1} ارسال شد", ChatViewModel.ChatMessage, p.Name));
                });                
            }
            else
            {
                var destination = GetDetination(participant);
                if (string.IsNullOrEmpty(destination))
                {
                    return;
                }
                rabbitMQChannel.SendPrivateChatMessage(destination, myName, ChatViewModel.ChatMessage);
                LogInfo(string.Format("پیغام {0} (خصوصی)  برای {1} ارسال شد", ChatViewModel.ChatMessage, participant.Name));
            }
            #region outlog
            if (lastSendMessageParticipant == null)
            {
                lastSendMessageParticipant = myName;
                lastReceiver = participantName.ToLower();
                ChatViewModel.MessageHistory += string.Format("{0}->({1})\n{2}\n", myName, participantName, ChatViewModel.ChatMessage);
            }
            else if (!lastSendMessageParticipant.ToLower().Trim().Equals(myName) || !lastReceiver.ToLower().Equals(participantName.ToLower()))
            {
                lastSendMessageParticipant = myName;
                lastReceiver = participantName.ToLower();
                ChatViewModel.MessageHistory += string.Format("{0}->({1})\n{2}\n", myName, participantName, ChatViewModel.ChatMessage);
            }
            else
            {
                ChatViewModel.MessageHistory += string.Format("{0}\n", ChatViewModel.ChatMessage);
            }
            #endregion
            ChatViewModel.ChatMessage = string.Empty;
        }

        private async void VideoEventHandler(VendorEventBase obj)
        {
            switch (obj.Type)
            {
                case VendorEvents.SuperUserRecording:
                    foreach (var item in Minolor.VideoInfra.VendorManager.Instance.GetParticipants())
                    {
                        if (item.URI == ViewModelCore.MainParticipant.URI)
                        {
                            item.IsRecorderUser = true;
                        }
                        else
                        {
                            item.IsRecorderUser = false;
                        }
                    }
                    break;
                case VendorEvents.MediaAvailable:
                    MediaAvailableEvent e = (MediaAvailableEvent)obj;
                    AudioMediaAvailableEvent me = e as AudioMediaAvailableEvent;
                    if (me != null && participantUriToStreamMap.ContainsKey(me.Stream.LocalPort))
                    {
                        Stream strem = (Stream)me.Stream;
                        strem.SSRC = me.Ssrc;
                        strem.CodecType = me.CodecType;
                        strem.Payload = me.Payload;
                        var task = Task.Factory.StartNew(() =>
                        {
                            _clientSideRecorderController.OnMediaAvailable(strem);
                        });
                    }
                    break;
                case VendorEvents.ClosingSuperUserRecording:
                    foreach (var item in Minolor.VideoInfra.VendorManager.Instance.GetParticipants())
                    {
                        item.IsRecorderUser = false;
                    }
                    break;
                case VendorEvents.PresentationPinMode:
                    break;
                case VendorEvents.LogEvent:
                    KaString k = (KaString)obj.Object;
                    LogInfo(k);
                    Loggers.Log.SetInfolog(1003, k, WhoisLog.AllApps, CategoryLog.ShowInfo, k);
                    break;
                case VendorEvents.PinModeStatus:
                    break;
                case VendorEvents.UriMap:
                    UriMap u = (UriMap)obj.Object;
                    Loggers.Log.SetInfolog(1003, u.ToString() + "," + u.URI.ToString() + ":" + u.Port.ToString(), WhoisLog.AllApps, CategoryLog.ShowInfo, u.ToString());
                    LogInfo(u);
                    break;
                case VendorEvents.Fullscreen:
                    FullScreen f = (FullScreen)obj.Object;
                    Loggers.Log.SetInfolog(1003, f.IsFullScreen.ToString(), WhoisLog.AllApps, CategoryLog.ShowInfo, f.IsFullScreen.ToString());
                    LogInfo(f.IsFullScreen);
                    break;
                case VendorEvents.JSAPI:
                    JSConnect j = (JSConnect)obj.Object;
                    Loggers.Log.SetInfolog(1003, j.JSAPIConnected.ToString(), WhoisLog.AllApps, CategoryLog.ShowInfo, j.JSAPIConnected.ToString());
                    LogInfo(j.JSAPIConnected);
                    break;
                case VendorEvents.LayoutPreview:
                    break;
                case VendorEvents.Panel:
                    PanelEvent panelEvent = (PanelEvent)obj;
                    ViewModelCore.IsPanelVisible = panelEvent.IsPanelVisible;
                    break;
                case VendorEvents.Layout:
                    LayoutEvent layoutEvent = (LayoutEvent)obj;
                    Loggers.Log.SetInfolog(1003, "layout tedad Bandhay dar safhe =" + layoutEvent.NumberOfPane, WhoisLog.AllApps, CategoryLog.ShowInfo, "layout tedad Bandhay dar safhe =" + layoutEvent.NumberOfPane);
                    break;
                case VendorEvents.RemoteAlert:
                    RemoteAlert remoteAlert = (RemoteAlert)obj;
                    if (remoteAlert.AlertLevel == AlertLevel.Error)
                    {
                        string errorType;
                        switch ((SessionTerminateCode)(int)((KaString)remoteAlert.Object).Code)
                        {
                            case SessionTerminateCode.groupUserLeaveConfRemoteMessage:
                                Loggers.Log.SetInfolog(96002, "groupUserLeaveConfRemoteMessage", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "ارتباط قطع شد";
                                break;
                            case SessionTerminateCode.msgBlockEndExtendTimeFromCustomer:
                                Loggers.Log.SetInfolog(96002, "msgBlockEndExtendTimeFromCustomer", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "زمان جلسه تمام شده است";
                                break;
                            case SessionTerminateCode.ConferenceDestroyed:
                                Loggers.Log.SetInfolog(96002, "msgBlockEndExtendTimeFromCustomer", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "جلسه به پایان رسیده است";
                                break;
                            case SessionTerminateCode.MaximumConcurrentCallReached:
                                Loggers.Log.SetInfolog(96002, "MaximumConcurrentCallReached", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "ظرفیت مجازی کانال پشتیبانی پر است";
                                break;
                            case SessionTerminateCode.groupConfFinished:
                                Loggers.Log.SetInfolog(96002, "groupConfFinished", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "جلسه به پایان رسید";
                                break;
                            case SessionTerminateCode.countBlockFreeSpaceConfERP:
                                Loggers.Log.SetInfolog(96002, "countBlockFreeSpaceConfERP", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "جلسه به پایان رسید";
                                break;
                            case SessionTerminateCode.msgErpCallCenter:
                                Loggers.Log.SetInfolog(96002, "msgErpCallCenter", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "جلسه به پایان رسید";
                                break;
                            case SessionTerminateCode.KaCCOperatorDisconnected:
                                Loggers.Log.SetInfolog(96002, "msgErpCallCenter", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "جلسه به پایان رسید";
                                break;
                            case SessionTerminateCode.KaCCNoAnswer:
                                Loggers.Log.SetInfolog(96002, "KaCCNoAnswer", WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                errorType = "جلسه به پایان رسید";
                                break;
                            default:
                                errorType = ((KaString)remoteAlert.Object).Description;
                                Loggers.Log.SetInfolog(96002, errorType, WhoisLog.AllApps, CategoryLog.DropCall, ((KaString)remoteAlert.Object).ToString());
                                break;
                        }
                        this.Host.ShowNotification(errorType);
                        if (!(errorType == "ارتباط قطع شد") && !(errorType == "جلسه به پایان رسید"))
                        {
                            this.Host.ShowDialogMessageBox(errorType, (result) => { });
                        }
                        FireLoginFailedCallback();
                        Dispatcher.InvokeAsync(() =>
                        {
                            ViewModelCore.CloseIncommingCallProgressWindow();
                            ViewModelCore.CloseDirectCallProgressWindow();
                            ViewModelCore.CloseCallToOperatorProgressWindow();
                            ViewModelCore.CloseInviteToRoomProgressWindow();
                            this.Host.HideBusyIndicator();
                            this.Host.CloseDialConnectWindow();
                            this.Host.CloseDialProgressWindow();
                        });
                    }
                    break;
                case VendorEvents.MessageEvent:
                    IMMessageEvent imMessageEvent = (IMMessageEvent)obj;
                    LogInfo(imMessageEvent.Text);
                    var text = imMessageEvent.Text;
                    lastParticipantPublicMessage = imMessageEvent.FromParty;
                    Dictionary<string, string> message = this.FilterJson(text);
                    if (message == null)
                    {
                        LogInfo("پیغام دریافتی خالی است");
                        return;
                    }
                    if ((message.ContainsKey("command")==false || message["command"]==null || message["command"]==string.Empty) && (message.ContainsKey("eventName")==false || message["eventName"]==null || message["eventName"]==string.Empty))
                    {
                        LogInfo("فیلد کامند یا اونت نیم خالی است");
                        return;
                    }
                    string command = message.ContainsKey("command") ? message["command"] : message["eventName"];
                    
                    switch (command)
                    {
                        default:
                            LogInfo("کامندی برای این پیغام در نظر گرفته نشده است");
                            break;
                        case "rosterSubscribeToJoinLeave":
                            this.BlockRosterMembers(true);
                            break;
                        case "BlockRoomRosterMMbers":
                            if (message.ContainsKey("value") == false || message["value"] == null || message["value"] == string.Empty)
                            {
                                LogInfo("فیلد مقدار Value خالی است");
                                break;
                            }
                            else
                            {
                                this.BlockRosterMembers(message["value"].ToLower().Equals("true"));
                            }
                            break;
                        case "setXoa":
                            SlideShowCommand xoa = new SlideShowCommand();
                            xoa.CommandType = SlideShowCommands.setXoa;
                            xoa.xLocationXoaINeeded = Int32.Parse(message["xLocationXoaINeeded"]);
                            xoa.yLocationXoaINeeded = Int32.Parse(message["yLocationXoaINeeded"]);
                            xoa.xoaFile = SlideShowController.Instance.SelectedMediaItem;
                            SlideShowController.Instance.HandleSlideShowMessageHistory(xoa, 2);
                            break;
                        case "setPenActivity":
                            SlideShowCommand pen = new SlideShowCommand();
                            pen.CommandType = SlideShowCommands.setPenActivity;
                            pen.slideShowIsPenActive = Boolean.Parse(message["slideShowIsPenActive"]);
                            pen.slideShowIsToolbarActive = Boolean.Parse(message["slideShowIsToolbarActive"]);
                            SlideShowController.Instance.HandleSlideShowMessageHistory(pen, 2);
                            break;
                        case "addAnnotation": 
                            SlideShowCommand anotation = new SlideShowCommand();
                            anotation.CommandType = SlideShowCommands.addAnnotation;
                            anotation.annotations = message["annotations"];
                            anotation.xoaFiles = SlideShowController.Instance.SelectedMediaItem;
                            SlideShowController.Instance.HandleSlideShowMessageHistory(anotation, 2);
                            break;
                        case "alertMessageFromOwner":
                            var ownerMessage = message["message"];
                            if(string.IsNullOrEmpty(ownerMessage))
                            {
                                return;
                            }
                            OwnerBroadcastingChatMessage = ownerMessage;
                            break;
                        case "pointerCursor":
                            var double_X = double.Parse(message["x"]);
                            var double_y = double.Parse(message["y"]);
                            if (double_X == 0.0 && double_y == 0.0 ) {
                                ViewModelCore.CursorControl = false;
                            }
                            else
                            {
                                ViewModelCore.CursorControl = true;
                            }
                            ViewModelCore.ShareCursorPositionX = (int)(double_X + 0.5);
                            ViewModelCore.ShareCursorPositionY =(int)( double_y + 0.5);
                            break;
                        case "stratShare":
                            string social = null;
                            if (message.ContainsKey("social"))
                            {
                                social = message["social"];
                            }
                            if (string.IsNullOrEmpty(social))
                            {
                                social = Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.SocialField].ToString().ToLower(); ;
                            }
                            this.CheckShare = true;
                            if (ClientContext.Current.Session[ClientContextFields.SocialField] == "owner" || ClientContext.Current.Session[ClientContextFields.SocialField] == "moderator")
                            {
                                ViewModelCore.IsShareWindowDesktopOpen = true;
                            }
                            ViewModelCore.IsShareAvailable = true;
                            LogInfo(string.Format("Chat Service Has Fire Start Share By {0}",social));
                            break;
                        case "stopShare":
                            this.CheckShare = false;
                            if (ClientContext.Current.Session[ClientContextFields.SocialField] == "owner" || ClientContext.Current.Session[ClientContextFields.SocialField] == "moderator")
                            {
                                ViewModelCore.IsShareWindowDesktopOpen = false;
                            }
                            if (Minolor.VideoInfra.VendorManager.Instance.GetParticipants().Count == 0)
                            {
                                Minolor.VideoInfra.VendorManager.Instance.StopShareWindow();
                                ViewModelCore.IsShareAvailable = false;
                            }
                            ;
                            LogInfo("Chat Service Has Fire Stop Share");
                            break;
                        case "startCaming":
                            ViewModelCore.IsCameraAvailable = true;
                            break;
                        case "stopCaming":
                            ViewModelCore.IsCameraAvailable = false;
                            break;
                        case "shareWindow":
                            var handle = message["windowsHandle"];
                            IntPtr intHandle = (IntPtr)int.Parse(handle);
                            Minolor.VideoInfra.VendorManager.Instance.StartShareWindow(intHandle);
                            this.Host.SwitchMainWindowToRemember();
                            break;
                        case "shareUri":
                            string socialTemp = null;
                            if (message.ContainsKey("social"))
                            {
                                socialTemp = message["social"];
                            }
                            if (string.IsNullOrEmpty(socialTemp))
                            {
                                    socialTemp = Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.SocialField].ToString().ToLower(); ;
                            }
                            string Url = message["uri"];
                            if (!string.IsNullOrEmpty(Url))
                            {
                                Minolor.VideoInfra.VendorManager.Instance.StartShareContent(Url);
                                this.CheckShare = true;
                                ViewModelCore.IsShareAvailable = true;
                                LogInfo(string.Format("Chat Service Has Fire Start Uri Share By {0}", socialTemp));
                            }
                            break;
                        case "shareStop":
                            Minolor.VideoInfra.VendorManager.Instance.StopShareWindow();
                            this.CheckShare = false;
                            ViewModelCore.IsShareAvailable = false;
                            LogInfo("Chat Service Has Fire Stop ShareWindow");
                            break;
                        case "completed":
                            ChatMessage = string.Empty;
                            LogInfo(imMessageEvent.Text);
                            JsonControle jsonControle =new JsonControle();
                            var orgRoomId = jsonControle.GetValueBykey(text,"orgRoomId").ToString();
                            if ((bool)Host.View.checkChatTreeContainsOrgRoodId(orgRoomId))
                            {
                                string jsonTemp1 = jsonControle.GetValueBykey(text, "dataOtag");
                                Otag otag = jsonControle.JsonStringToObject<Otag>(jsonTemp1);
                                text = jsonControle.GetValueBykey(text, "data");
                                text = jsonControle.GetValueBykey(text, "roomMessage");
                                jsonControle = new JsonControle();
                                string ownerMessageTemp = jsonControle.GetValueBykey(text, "ownerMessage");
                                if (ownerMessageTemp == null)
                                {
                                    ownerMessageTemp = "";
                                }
                                ownerMessageTemp = System.Web.HttpUtility.UrlDecode(ownerMessageTemp);
                                llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1012, ownerMessageTemp);
                                if (!string.IsNullOrEmpty(ownerMessageTemp))
                                {
                                    if (OwnerBroadcastingChatMessage == null || string.IsNullOrEmpty(OwnerBroadcastingChatMessage.Trim()))
                                    {
                                        OwnerBroadcastingChatMessage = ownerMessageTemp;
                                    }
                                    else
                                    {
                                        OwnerBroadcastingChatMessage += "\n";
                                        OwnerBroadcastingChatMessage += ownerMessageTemp;
                                    }
                                }
                                string jsonTemp = jsonControle.GetValueBykey(text, "message");
                                string roomSocial = jsonControle.GetValueBykey(jsonTemp, "social");
                                Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.SocialField] = roomSocial;
                                ViewModelCore.Title = Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.RoomNameField] + " ( پست : " + this.GetFarsiTitle(roomSocial) + " )";
                                List<string> messags = SpliteMessage(jsonTemp);
                                ChatMessageSeend chatMessageSeend = new ChatMessageSeend();
                                chatMessageSeend.Room = otag;
                                chatMessageSeend.messages = new List<ChatMessageSeend.Messages>();
                                ChatMessageSeend.Messages mEssages;
                                foreach (string messageItem in messags)
                                {
                                    string[] strTemp = messageItem.Split(new string[] { "=" }, StringSplitOptions.RemoveEmptyEntries);
                                    mEssages = new ChatMessageSeend.Messages();
                                    mEssages.displayName = strTemp[0].Trim();
                                    /////Url decode
                                    string data = System.Web.HttpUtility.UrlDecode(strTemp[1].Trim());
                                    llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1012, data);
                                    ////// Color
                                    string[] s=Regex.Split(data, "data-name=");
                                    string[] s2=Regex.Split(s[1], "color");
                                    System.Drawing.Color color;
                                    try
                                    {
                                        s2[1]=s2[1].TrimStart(new char[] { ' ', '"', ':' });
                                        s2[1] = s2[1].Substring(0, s2[1].Length - 2);
                                        color = System.Drawing.Color.FromArgb(Int32.Parse(s2[1]), Int32.Parse(s2[2]), Int32.Parse(s2[3]));
                                        mEssages.colorCode = System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B);
                                    }
                                    catch(System.Exception ex)
                                    {

                                    }
                                    data= Regex.Replace(data, "background-color", "xxxxxxxxxxxxxxxxxx");
                                    s = Regex.Split(data, "<span class=.bbmcolor.>");
                                    data = System.Text.RegularExpressions.Regex.Replace(data, "xxxxxxxxxxxxxxxxxx", @"background-color");
                                    mEssages.data = string.Empty;
                                    if(s.Length<2)
                                    {
                                        break;
                                    }
                                    mEssages.data = Regex.Split(s[1], "</span>")[0];
                                    chatMessageSeend.messages.Add(mEssages);
                                }
                                Host.View.HandleChatMessageHistory(chatMessageSeend);
                            }                  
                            break;
                        case "rosterSetBlockRestrictedRestart":
                            var isOwner = message["isOwner"];
                            var swtichToGuestClasses = message["swtichToGuestClasses"];
                            var rosterSetBlockRestrictedRestartRestart = message["rosterSetBlockRestrictedRestart"];
                            this.ShareBock = rosterSetBlockRestrictedRestartRestart.Equals("true");
                            if (isOwner.Equals("true"))
                            {
                                ViewModelCore.IsShareWindowDesktopOpen = false;
                                ViewModelCore.IsShareAvailable = false;
                                if (Minolor.VideoInfra.VendorManager.Instance.GetParticipants().Count == 0)
                                {
                                    Minolor.VideoInfra.VendorManager.Instance.StopShareWindow();
                                } 
                            }
                            bool swtichToGuestClassesTemp= swtichToGuestClasses.Equals("true");
                            var roomId = RoomParticipantsHelper.GetCurrentRoomId();
                            if (participantRosterAccessDiagrams.ContainsKey(roomId))
                            {
                                participantRosterAccessDiagrams[roomId].Access = swtichToGuestClassesTemp;
                                RoomParticipantsHelper.SaveCurrentRoomRosterBlockState(swtichToGuestClassesTemp);
                            }
                            break;
                        case "getRoomNameResponse":
                            var lastRoomName = Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.RoomNameField] as string;
                            var currentRoomName = message["roomName"];
                            var roomType = message["groupRoomType"];
                            if (lastRoomName != currentRoomName)
                            {
                                Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.RoomNameField] = currentRoomName;
                                Title = currentRoomName + " ( پست : " + this.GetFarsiTitle(Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.SocialField].ToString().ToLower()) + " )";
                            }
                            break;
                        case "PublicChatMsg":
                            break;
                        case "connected":
                            orgRoomId = new JsonControle().GetValueBykey(text, "orgRoomId").ToString();
                            if ((bool)Host.View.checkChatTreeContainsOrgRoodId(orgRoomId))
                            {
                                string myName = ClientContext.Current.Session[ClientContextFields.DisplayNameField].ToString().ToLower();
                                string messageTemp = message["data"];
                                messageTemp = System.Web.HttpUtility.UrlDecode(messageTemp);
                                ChatMessageSeend.Messages mEssages = new ChatMessageSeend.Messages();
                                if (messageTemp.ToLower().Contains(myName) && !myName.Equals(lastParticipantPublicMessage) && ClientContext.Current.Session[ClientContextFields.SocialField] != "owner") //being mentioned
                                {
                                    string[] twoParts = messageTemp.Split(new string[] { ":" }, 2, StringSplitOptions.None);
                                    string[] nameparts = twoParts[0].Split(new string[] { " " }, 2, StringSplitOptions.None);
                                    ChatMessageSeend chatMessageSeend = new ChatMessageSeend();
                                    chatMessageSeend.messages = new List<ChatMessageSeend.Messages>();
                                    mEssages.displayName = nameparts[1];
                                    mEssages.data = "<span class=\"rocket_txt_context\">" + Regex.Replace(twoParts[1], "(?i)" + myName, "<span class=\"rocket_user_mentions\">" + myName + "</span>") + "</span ></div > ";
                                    chatMessageSeend.messages.Add(mEssages);
                                    Host.View.HandleChatMessageHistory(chatMessageSeend);
                                    if (ViewModelCore.IsChatWindowOpen != true)
                                    {
                                        ViewModelCore.CheckTabFlashNotifications = true;
                                    }
                                }
                                else
                                {
                                    if (ViewModelCore.IsChatWindowOpen != true && (bool)ViewModelCore.CheckTabFlashNotificationsEnable)
                                    {
                                        ViewModelCore.CheckTabFlashNotifications = true;
                                    }
                                }
                                lastParticipantPublicMessage = string.Empty;
                            }
                            break;
                        case "disableRoomNotifications":
                            var userTemp = message["user"];
                            if (userTemp != null) {
                                if (ClientContext.Current.Session[ClientContextFields.SocialField] == "owner" || ClientContext.Current.Session[ClientContextFields.SocialField] == "moderator")
                                {
                                    if (userTemp == ClientContext.Current.Session[ClientContextFields.DisplayNameField].ToString().ToLower())
                                    {
                                        ViewModelCore.CheckTabFlashNotificationsEnable = false;
                                        ViewModelCore.CheckTabFlashNotifications = false;
                                    }
                                }
                                else
                                {
                                    ViewModelCore.CheckTabFlashNotificationsEnable = false;
                                    ViewModelCore.CheckTabFlashNotifications = false;
                                }
                            }
                            break;
                        case "enableRoomNotifications":
                            var userTempenable = message["user"];
                            if (userTempenable != null)
                            {
                                if (ClientContext.Current.Session[ClientContextFields.SocialField] == "owner" || ClientContext.Current.Session[ClientContextFields.SocialField] == "moderator")
                                {
                                    if (userTempenable == ClientContext.Current.Session[ClientContextFields.DisplayNameField].ToString().ToLower())
                                    { 
                                        ViewModelCore.CheckTabFlashNotificationsEnable = true;
                                    }
                                }
                                else
                                {
                                    ViewModelCore.CheckTabFlashNotificationsEnable = true;
                                }
                            }
                            break;
                        case "accessChatPermission":
                            var privateAccessText = message["private"];
                            if (privateAccessText != null && !string.IsNullOrEmpty(privateAccessText.Trim()))
                            {
                                IsPrivateChatAllowed = privateAccessText.ToLower().Equals("true");                                
                            }
                            var publicAccessText = message["public"];
                            if (publicAccessText != null && !string.IsNullOrEmpty(publicAccessText.Trim()))
                            {
                                IsPublicChatAllowed = publicAccessText.ToLower().Equals("true");
                            }
                            break;
                    }
                    break;
                case VendorEvents.ParticipantLimitChanged:
                    LogInfo("تعداد شرکت کنندگان قابل نمایش در کنفرانس تغییر کرد");
                    break;
                case VendorEvents.ConferenceActive:
                    LogInfo("کنفرانس فعال شد");
                    Minolor.Common.Loggers.Log.SetInfolog(1003, "کنفرانس فعال شد", WhoisLog.AllApps, CategoryLog.DropCall, "conference active");
                    if (_conferenceActiveCallback != null)
                    {
                        _conferenceActiveCallback.Invoke();
                    }
                    if (_incommingCallResponseMessage != null && _incommingCallResponseMessage.Caller)
                    {
                        var startGuide = _applicationSettingsHelper.GetSetting().ShowStartGuide;
                        if (startGuide)
                        {
                            VendorManager.Instance.MuteMicrophone();
                            PlayLoopingSound("Sounds\\minolor_visual_intro.wav");
                            string content = "(دقیقه اول تماس) {0} از فضای شوکا بازدید می‌کند." + Environment.NewLine+ctn;
                            if (_incommingCallResponseMessage != null)
                            {
                                content = string.Format(content, _incommingCallResponseMessage.MemberName);
                            }
                            else
                            {
                                content = String.Format(content, Minolor.Common.Context.ClientContext.Current.Session[ClientContextFields.DisplayNameField].ToString());
                            }
                            this.llet2(content);
                            Thread.Sleep(63000);
                            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
                            Loggers.Log.SetInfolog(11111, "End Music File", WhoisLog.AllApps, CategoryLog.Temp, "End Music File");
                            VendorManager.Instance.UnMuteMicrophone();
                        }                 
                    }
                    break;
                case VendorEvents.ParticipantsInitialized:
                    Minolor.Common.Loggers.Log.SetInfolog(1003, "ParticipantsInitialized", WhoisLog.AllApps, CategoryLog.ConferenceReceiveParticipants, "conference receive participants");
                    LogInfo("شرکت کنندگان جلسه جایگزاری شدند");
                    if (_participantConferenceActiveCallback != null)
                    {
                        _participantConferenceActiveCallback.Invoke();
                    }
                    break;
                case VendorEvents.Error:
                    var vendorError = (VendorError)obj;
                    LogError(vendorError.ErrorObject);
                    if ((int)(vendorError.ErrorObject.Code) == -1)
                    {
                        VendorManager.Instance.LogoutFromVendor();
                        GoToIdleState();
                        Dispatcher.InvokeAsync(() =>
                        {
                            Host.ShowErrorMessageBox(ResourceManager.Instance.FindStringResource("ServiceError"), null);

                            FireLoginFailedCallback();
                        });
                    }
                    else
                    {
                        this.Host.ShowNotification(vendorError.ErrorObject.Description);
                        FireLoginFailedCallback();
                        Dispatcher.InvokeAsync(() =>
                            {
                                this.Host.HideBusyIndicator();
                                this.Host.CloseDialConnectWindow();
                            });
                    }
                    break;
                default:
                    break;
            }
        }

        private void PlayLoopingSound(string file)
        {
            var soundFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
            if (System.IO.File.Exists(soundFile))
            {
                Loggers.Log.SetInfolog(11111, "Find Music File", WhoisLog.AllApps, CategoryLog.Temp, "Find Music File");
                var soundDevice = Minolor.Common.IO.Recorder.GetInstance().GetSpeakers().FirstOrDefault();
                Minolor.Common.IO.Recorder.GetInstance().StartPlaySoundLoop(soundFile, soundDevice);
                Loggers.Log.SetInfolog(11111, "Start Music File", WhoisLog.AllApps, CategoryLog.Temp, "Start Music File");
                Minolor.Common.IO.Recorder.GetInstance().StartPlaySoundLoop(soundFile, soundDevice);
                return;
            }
            Loggers.Log.SetInfolog(11111, "End Music File", WhoisLog.AllApps, CategoryLog.Temp, "End Music File");
        }

        private bool CanExecuteChangeLayoutOptionCommand(ConferenceLayoutOptionModel selectedLayoutOption)
        {
            return selectedLayoutOption != null;
        }

        public void MuteShare()
        {
            ViewModelCore.IsShareAvailable = false;
            ViewModelCore.IsShareWindowDesktopOpen = false;
            VendorManager.Instance.StopShareWindow();
            LogInfo("اشتراک گذاری متوقف شد");
        }

        public void MuteCamera()
        {
            ViewModelCore.IsCameraCapture = false;
            ViewModelCore.IsCameraAvailable = false;
            VendorManager.Instance.MuteCamera();
            LogInfo("دوربین متوقف شد");
        }

        public void UnMuteShare()
        {
            ViewModelCore.IsShareAvailable = true;
            ViewModelCore.IsShareWindowDesktopOpen = false;
            LogInfo("اشتراک گذاری فعال شد");
        }

        public void UnMuteCamera()
        {
            ViewModelCore.IsCameraCapture = true;
            ViewModelCore.IsCameraAvailable = true;
            VendorManager.Instance.UnMuteCamera();
            LogInfo("دوربین فعال شد");
        }

        public void BlockRecorder()
        {
            if (ViewModelCore.IsInRecording)
            {
                StopRecording();
            }
            ViewModelCore.IsRecordingAvalaible = false;
            LogInfo("امکان ضبط کنفرانس متوقف شد");
        }

        private void GoToIdleState()
        {
            if (Status != ConferenceStatus.LoginFailed && Status != ConferenceStatus.Disconnected)
            {
                ResetUserStatus();
            }
            LogInfo(string.Format("کنفرانس به وضعیت {0} منتقل شد", "آماده استفاده"));
            if (IsInConference)
            {
                LeaveConference();
            }
            else
            {
                Dispatcher.InvokeAsync(() => { FireLoginFailedCallback(); });
            }
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
        }

        public void MuteMicrophone()
        {
            ViewModelCore.IsInTalking = false;
            ViewModelCore.IsMicrophoneAvailable = false;
            VendorManager.Instance.MuteMicrophone();
            _clientSideRecorderController.muteMicrophone = true;
            LogInfo("میکروفون متوقف شد");
        }

        public void UnBlockRecorder()
        {
            ViewModelCore.IsRecordingAvalaible = true;
            LogInfo("امکان ضبط کنفرانس فعال شد");
        }

        public void UnMuteMicrophone()
        {
            ViewModelCore.IsInTalking = true;
            ViewModelCore.IsMicrophoneAvailable = true;
            VendorManager.Instance.UnMuteMicrophone();
            _clientSideRecorderController.muteMicrophone = false;
            LogInfo("میکروفون فعال شد");
        }

        private void ResetUserStatus()
        {
            UpdateMappedUser();
            ChangeUserStatus(MemberStatus.Online);
            Dispatcher.InvokeAsync(() =>
            {
                Host.CloseDialProgressWindow();
                Host.CloseDialConnectWindow();
                this.Host.CloseInviteToRoomWindow();
                this.Host.CloseIncommingCallProgressWindow();
                this.Host.CloseIncommingCallProgressWindow();
                ViewModelCore.AcceptIncommingCallCommand = null;
                ViewModelCore.RejectIncommingCallCommand = null;
            });
            _calleeMobileNumber = null;
            _inviteToRoomMessage = null;
            directCallAssignedUser = null;
            _joinToRoomAssinedUser = null;
            _callCenterAsignedUser = null;
            _chatParticipantResolver = null;
            _conferenceActiveCallback = null;
            _meetingAssignUserResponse = null;
            _loginToVendorFailedCallback = null;
            _afterHideConferenceStrategy = null;
            _afterShowConferenceStrategy = null;
            _incommingCallResponseMessage = null;
            _meetingRoomIdentifier = string.Empty;
            StopLoginToVendorTimer();
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
            Loggers.Log.SetInfolog(11111, "End Music File", WhoisLog.AllApps, CategoryLog.Temp, "End Music File");
            LogInfo("خروج کاربر ویدیو صدا زده شد");
            Status = ConferenceStatus.Idle;
            this.Host.HideBusyIndicator();
            LogInfo("تایمر اهراز هویت متوقف شد");
        }

        private void LogInfo(string msg)
        {
            Minolor.Common.Log.LogManager.Instance.LogInfo(new Minolor.Common.Log.LogData("conference", msg));
        }

        private void LogError(string msg)
        {
            Minolor.Common.Log.LogManager.Instance.LogError(new Minolor.Common.Log.LogData("conference", msg));
        }

        private void StopLoginToVendorTimer()
        {
            if (_loginTimer != null)
            {
                _loginTimer.Stop();
                Loggers.Log.SetInfolog(11111, "stop vendor Timer " + _loginTimer.Interval.TotalSeconds + " second", WhoisLog.AllApps, CategoryLog.stopVendor, "stop vendor timer");
                _loginTimer = null;
            }
        }

        private async void UpdateMappedUser()
        {
            try
            {
                if (this.WebMember != null)
                {
                    await this.BkBizService.ChangeMappedUser(this.WebMember.MemberId, string.Empty, string.Empty);
                }
                this.WebMember = null;
            }
            catch (System.Exception e)
            {
                LogError(e.ToString());

            }
        }

        private void StartLoginToVendorTimer()
        {
            LogInfo("تایمر اهراز هویت کاربر ویدیو آغاز شد");
            _loginTimer = new DispatcherTimer(DispatcherPriority.Normal, Application.Current.Dispatcher);
            var seconds = ConfigurationManager.GetTimers().LoginToVendor;
            if (seconds.Equals(TimeSpan.Zero))
            {
                seconds = TimeSpan.Parse("00:01:00");
            }
            _loginTimer.Interval = seconds;
            _loginTimer.Tick += (s, e) =>
            {
                try
                {
                    Loggers.Log.SetInfolog(11111, "stopLoginToVendor", WhoisLog.AllApps, CategoryLog.stopVendor, "stop Timer Login Vendor");
                    if (!IsInConference)
                    {
                        LeaveConference();
                        ClientContext.Current.Session["isinconference"] = false;
                        Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.AllApps, CategoryLog.IsInConference, null);
                        ResetUserStatus();
                        GoToIdleState();
                        VendorManager.Instance.CancelEnteringConference();
                        Dispatcher.InvokeAsync(() =>
                        {
                            this.Host.ShowNotification("برقراری ارتباط میسر نشد.");
                            FireLoginFailedCallback();
                        });
                    }
                }
                catch (Exception ex)
                {
                    Loggers.Log.SetException(96001, "Error calling service status changes", WhoisLog.AllApps, CategoryLog.CustomoError, ex.Message, ex.StackTrace);
                }
                finally
                {
                    Dispatcher.InvokeAsync(() =>
                    {
                        this.Host.HideBusyIndicator();
                        this.Host.CloseDialConnectWindow();
                        StopLoginToVendorTimer();
                    });
                    Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
                    LogInfo("تایمر اهراز هویت متوقف شد");
                }
            };
            _loginTimer.Start();
        }

        private void FireLoginFailedCallback()
        {
            if (_loginToVendorFailedCallback != null)
            {
                _loginToVendorFailedCallback.Invoke();
            }
        }

        private void CancelDirectCall(object obj)
        {
            Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
            LogInfo("کاربر از تماس دو نفره انصراف داد");
            if (IsInConference)
            {
                LeaveConference();
                ClientContext.Current.Session["isinconference"] = false;
                Loggers.Log.SetInfolog(123456, "IsInConference" + ClientContext.Current.Session["isinconference"], WhoisLog.AllApps, CategoryLog.IsInConference, null);
            }
            this.Host.HideBusyIndicator();
            this.Host.CloseDialProgressWindow();
            this.Host.CloseDialConnectWindow();
            VendorManager.Instance.CancelEnteringConference();
            ResetUserStatus();
        }

        /// <summary>
        /// Sets the toolbar availability in runtime.
        /// </summary>
        public void SetToolBarVisibility(bool visible)
        {
            ViewModelCore.IsToolbarAvalaible = visible;
        }

        public void SetConferenceActiveCallback(Action callback)
        {
            _conferenceActiveCallback = callback;
        }

        public void SetConferenceFailedCallback(Action callback)
        {
            _loginToVendorFailedCallback = callback;
        }

        public async void CancelCallToCallCenter(Action completed)
        {
            if (Status == ConferenceStatus.InConference)
            {
                LeaveConference();
            }
            try
            {
                if (_calleeMobileNumber == null)
                {
                    return;
                }
                await this.BkBizService.CancelCallToCallCenter(_calleeMobileNumber);
                _calleeMobileNumber = null;
                if (completed != null)
                {
                    InvokeUIThread(completed);
                }
                LogInfo("کاربر از تماس با اپراتور انصراف داد");
            }
            catch (Exception e)
            {
                if (completed != null)
                {
                    InvokeUIThread(completed);
                }
                LogError(e.ToString());
            }
        }

        private async void ChangeUserStatus(MemberStatus memberStatus)
        {
            try
            {
                if (ClientContext.Current.GetUser() != null)
                    await this.BkBizService.ChangeStatus(ClientContext.Current.GetUser().Username,
                                                             memberStatus.GetValue<int>());
            }
            catch (Exception e)
            {
                Loggers.Log.SetException(96001, "Error calling service status changes", WhoisLog.AllApps, CategoryLog.CustomoError, e.Message, e.StackTrace);
                LogError(e.ToString());
            }
        }

        public void SetLayoutPreviewMode(LayoutPreviewMode previewMode)
        {
            switch (previewMode)
            {
                case LayoutPreviewMode.PIP:
                    SetPIPPreviewMode();
                    break;
                case LayoutPreviewMode.Dock:
                    SetDockPreviewMode();
                    break;
                case LayoutPreviewMode.None:
                    SetNonePreviewMode();
                    break;
                default:
                    break;
            }
            LogInfo(string.Format("حالت نمایش کنفرانس به {0} تغییر کرد", ViewModelCore.PreviewMode.ToString()));
        }

        public void MoveWindow(int left, int top)
        {
            (this.ViewCore as Minolor.UI.WPF.Controls.WindowBase).WindowStartupLocation = WindowStartupLocation.Manual;
            UIHelper.MoveWindow(new WindowInteropHelper(ViewCore as Window).Handle, left, top, FIX_WIDTH, FIX_HEIGHT, true);
            LogInfo(string.Format("پنجره کنفرانس منتقل شد {0},{1},{2},{3}", left, top, FIX_WIDTH, FIX_HEIGHT));
        }

        public void SetParticipantConferenceactiveCallback(Action callback)
        {
            _participantConferenceActiveCallback = callback;
        }

        public async void JoinToMemberRoom(string memberMobile, long groupId)
        {
            try
            {
                LogInfo(string.Format("درخواست پیوستن به اتاق کاربر {0}", memberMobile));
                MemberCreateGroupRoomRequest request = new MemberCreateGroupRoomRequest()
                {
                    GroupId = groupId,
                    MobileNumber = memberMobile
                };
                _joinToRoomAssinedUser = await BkBizService.CreateMemberRoom(request);
                if (_joinToRoomAssinedUser == null ||
                    _joinToRoomAssinedUser.JoinToRoomResponseStatus != JoinToRoomResponseStatus.Success)
                {
                    llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 999, "خطا در شروع تلفن-هیچ جواب خطا یا موفق نتوانسته ایم بگیریم", new object[] { "orgRoomId: " + _joinToRoomAssinedUser.RoomMembers.OrgnizationRoomId, "SpecificInvitationCode: " + _joinToRoomAssinedUser.Tokens.SpecificInvitationCode, "PublicInvitationCode: " + _joinToRoomAssinedUser.Tokens.PublicInvitationCode });

                    IsJoinedToRoom = false;
                    var message = ResourceManager.Instance.FindStringResource("JoinToRoomResponseStatus" + _joinToRoomAssinedUser.JoinToRoomResponseStatus);
                    if (_joinToRoomAssinedUser == null || _joinToRoomAssinedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.Unknown)
                    {
                        message = ResourceManager.Instance.FindStringResource("TryAgin");
                    }
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                    this.Host.ShowDialogMessageBox(message, null);
                    return;
                }
                IsJoinedToRoom = true;
                LogInfo(string.Format("پاسخ دریافت شده برای اتاق کاربر {0} {1}", memberMobile, _joinToRoomAssinedUser.JoinToRoomResponseStatus));
                llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1000, "موفق در شروع تلفن", new object[] { "orgRoomId: " + _joinToRoomAssinedUser.RoomMembers.OrgnizationRoomId, "SpecificInvitationCode: " + _joinToRoomAssinedUser.Tokens.SpecificInvitationCode, "PublicInvitationCode: " + _joinToRoomAssinedUser.Tokens.PublicInvitationCode });
                LoginToVendor(new LoginModel()
                {
                    Uri = _joinToRoomAssinedUser.PortalUrl,
                    UserName = _joinToRoomAssinedUser.UserName,
                    Password = _joinToRoomAssinedUser.Password
                });
            }
            catch (Exception e)
            {
                llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 999, "خطا در شروع تلفن", new object[] { "orgRoomId: " + _joinToRoomAssinedUser.RoomMembers.OrgnizationRoomId, "SpecificInvitationCode: " + _joinToRoomAssinedUser.Tokens.SpecificInvitationCode, "PublicInvitationCode: " + _joinToRoomAssinedUser.Tokens.PublicInvitationCode, "Error: " + e.ToString() });

                AllExceptionHandle(WhoisLog.AllApps, e, true);

                GoToIdleState();
                Dispatcher.InvokeAsync(() =>
                {
                    this.Host.ShowNotification(ResourceManager.Instance.FindStringResource("Error"));
                    this.Host.HideBusyIndicator();
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();

                });
            }
        }

        public async void JoinToOwnRoom(long groupId)
        {
            OwnerBroadcastingChatMessage = null;
            try
            {
                LogInfo(string.Format("درخواست اتاق خود کاربر {0}", ClientContext.Current.GetUser().Username));
                _joinToRoomAssinedUser = await BkBizService.GetRoomByAssigningMySelf(groupId, ClientContext.Current.GetUser().Username);
                if (_joinToRoomAssinedUser == null || _joinToRoomAssinedUser.JoinToRoomResponseStatus != JoinToRoomResponseStatus.Success)
                {
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                    var message = ResourceManager.Instance.FindStringResource("JoinToRoomResponseStatus" + _joinToRoomAssinedUser.JoinToRoomResponseStatus);
                    if (_joinToRoomAssinedUser == null || _joinToRoomAssinedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.Unknown)
                    {
                        message = ResourceManager.Instance.FindStringResource("TryAgin");
                    }
                    this.Host.ShowDialogMessageBox(message, null);
                    return;
                }
                _lastStartPhoneUtm = null;
                LogInfo(string.Format("پاسخ دریافت شده برای کاربر {0} {1}", ClientContext.Current.GetUser().Username, _joinToRoomAssinedUser.JoinToRoomResponseStatus));
                LoginToVendor(new LoginModel()
                {
                    Uri = _joinToRoomAssinedUser.PortalUrl,
                    UserName = _joinToRoomAssinedUser.UserName,
                    Password = _joinToRoomAssinedUser.Password
                });
                llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1000, "موفق در شروع تلفن", new object[] { "orgRoomId: " + _joinToRoomAssinedUser.RoomMembers.OrgnizationRoomId, "SpecificInvitationCode: " + _joinToRoomAssinedUser.Tokens.SpecificInvitationCode, "PublicInvitationCode: " + _joinToRoomAssinedUser.Tokens.PublicInvitationCode });

            }
            catch (Exception e)
            {
                AllExceptionHandle(WhoisLog.AllApps, e, true);
                Dispatcher.InvokeAsync(() =>
                {
                    this.Host.ShowNotification(ResourceManager.Instance.FindStringResource("Error"));
                    this.Host.HideBusyIndicator();
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                });
            }
        }

        public async void JoinToMeetingRoom(long scheduleId, string roomId)
        {
            ViewModelCore.BackgroundImageStream = null;
            try
            {
                LogInfo(string.Format("درخواست پیوستن به اتاق کاربر {0} برای جلسه با شماره {1} و شماره اتاق {2}", ClientContext.Current.GetUser().Username, scheduleId, roomId));
                _meetingAssignUserResponse = await BkBizService.JoinToMeetingRoom(null, scheduleId, roomId);
                if (_meetingAssignUserResponse == null ||
                    _meetingAssignUserResponse.MeetingStatusResponse != MeetingStatusResponse.MeetingStarted)
                {
                    var message = ResourceManager.Instance.FindStringResource("MeetingStatusResponse" + _meetingAssignUserResponse.MeetingStatusResponse);
                    if (_meetingAssignUserResponse == null || _meetingAssignUserResponse.MeetingStatusResponse == MeetingStatusResponse.UnKnown)
                    {
                        message = ResourceManager.Instance.FindStringResource("TryAgin");
                    }
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                    this.Host.ShowDialogMessageBox(message, null);
                    return;
                }
                else if (_meetingAssignUserResponse.MeetingUseageStatus == UseageStatus.Ended)
                {
                    if (_meetingAssignUserResponse.RemainCapacityBucket.ToMinutes() >= _meetingAssignUserResponse.MinAdditionalTimeAllow)
                    {
                        var result = this.Host.ShowDialogMessageBox(string.Format(ResourceManager.Instance.FindStringResource("ExtraTimeExpireAlert"), _meetingAssignUserResponse.RemainCapacityBucket.ToMinutes()), MessageBoxButton.YesNo);
                        if (result == MessageBoxResult.Yes)
                        {
                            Host.ShowBusyIndicator();
                            ExecuteResult rst = await BkBizService.AllowAdditionalMeetingTime(_meetingAssignUserResponse.RoomMembers.OrgnizationRoomId, (long)_meetingAssignUserResponse.RemainCapacityBucket.ToMinutes());
                            Host.HideBusyIndicator();
                            if (!rst.IsSuccess)
                            {
                                this.Host.CloseDialProgressWindow();
                                this.Host.CloseDialConnectWindow();
                                this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("AdditionalMeetingError"), null);
                                return;
                            }
                        }
                        else
                        {
                            this.Host.CloseDialProgressWindow();
                            this.Host.CloseDialConnectWindow();
                            this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("MeetingIsExpired"), null);
                            return;
                        }
                    }
                    else
                    {
                        this.Host.CloseDialProgressWindow();
                        this.Host.CloseDialConnectWindow();
                        this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("MeetingIsExpired"), null);
                        return;
                    }
                }
                LoginToVendor(new LoginModel()
                {
                    Uri = _meetingAssignUserResponse.PortalUrl,
                    UserName = _meetingAssignUserResponse.UserName,
                    Password = _meetingAssignUserResponse.Password
                });
                llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1000, "موفق در شروع تلفن", new object[] { "orgRoomId: " + _meetingAssignUserResponse.RoomMembers.OrgnizationRoomId, "SpecificInvitationCode: " + _meetingAssignUserResponse.Tokens.SpecificInvitationCode, "PublicInvitationCode: " + _meetingAssignUserResponse.Tokens.PublicInvitationCode });

                this.Host.HideBusyIndicator();
                this.Host.CloseDialProgressWindow();
                this.Host.CloseDialConnectWindow();
            }
            catch (Exception e)
            {
                AllExceptionHandle(WhoisLog.AllApps, e, true);
                Dispatcher.InvokeAsync(() =>
                {
                    this.Host.ShowNotification(ResourceManager.Instance.FindStringResource("Error"));
                    this.Host.HideBusyIndicator();
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                });
            }
        }

        public async void JoinToCallCenterRoom(long callCenterId, Action<long> success)
        {
            try
            {
                LogInfo(string.Format("درخواست پیوستن به اتاق کاربر {0} در مرکز تماس {1}", ClientContext.Current.GetUser().Username, callCenterId));
                _callCenterAsignedUser = await BkBizService.GetRoomByAssignToOperator(callCenterId, ClientContext.Current.GetUser().Username);
                if (_callCenterAsignedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.Success)
                {
                    LoginToVendor(new LoginModel()
                    {
                        Uri = _callCenterAsignedUser.PortalUrl,
                        UserName = _callCenterAsignedUser.UserName,
                        Password = _callCenterAsignedUser.Password
                    });
                    llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1005, "موفق در شروع تلفن کال سنتر", new object[] { "callCenterId: " + callCenterId, "orgRoomId: " + _meetingAssignUserResponse.RoomMembers.OrgnizationRoomId, "SpecificInvitationCode: " + _meetingAssignUserResponse.Tokens.SpecificInvitationCode, "PublicInvitationCode: " + _meetingAssignUserResponse.Tokens.PublicInvitationCode });

                    LogInfo("پاسخ به ورود به اتاق کاربر درخواست شده در دسترس بود");
                    IsJoinedToRoom = true;
                    if (success != null)
                    {
                        success.Invoke(callCenterId);
                    }
                }
                else
                {

                    llet(WhoisLog.AllApps.ToString(), CategoryLog.ShowInfo.ToString(), 1005, "ناموفق در شروع تلفن کال سنتر", new object[] { "callCenterId: " + callCenterId });
                    IsJoinedToRoom = false;
                    var message = ResourceManager.Instance.FindStringResource("NoLineIsAvailableForYourCallCenter");
                    this.LogInfo("پاسخ به ورود به مرکز تماس: " + message);
                    if (_callCenterAsignedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.NoAvailableLine)
                    {
                        message = ResourceManager.Instance.FindStringResource("NoLineIsAvailableForYourCallCenter");

                    }
                    if (_callCenterAsignedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.QueueIsFull)
                    {
                        message = ResourceManager.Instance.FindStringResource("NoLineIsAvailableForYourCallCenter");
                    }
                    if (_callCenterAsignedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.Unknown)
                    {
                        message = ResourceManager.Instance.FindStringResource("TryAgin");
                    }
                    if (_callCenterAsignedUser.JoinToRoomResponseStatus == JoinToRoomResponseStatus.CapasityFull)
                    {
                        message = ResourceManager.Instance.FindStringResource("GroupCapasityFull");
                    }


                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                    this.Host.ShowDialogMessageBox(message, null, message);
                }

            }
            catch (Exception e)
            {
                AllExceptionHandle(WhoisLog.AllApps, e, true);
                this.LogInfo("خطای عمومی هنگام ورود به اتاق کاربر :" + e);
                if (_callCenterAsignedUser.RoomMembers != null)
                {
                    Loggers.Log.SetInfolog(22222, "roomEerror: " + _callCenterAsignedUser.RoomMembers.OrgnizationRoomId + "Data_outboundId:" + _callCenterAsignedUser.Data_outboundId, WhoisLog.AllApps, CategoryLog.socket, "roomEerror: " + _callCenterAsignedUser.RoomMembers.OrgnizationRoomId + "Data_outboundId:" + _callCenterAsignedUser.Data_outboundId);
                }
                else
                {
                    Loggers.Log.SetInfolog(96002, "RoomMembers is null" + _meetingAssignUserResponse.MeetingStatusResponse, WhoisLog.AllApps, CategoryLog.socket, "RoomMembers is null" + _meetingAssignUserResponse.MeetingStatusResponse);
                }
                Dispatcher.InvokeAsync(() =>
                {
                    this.Host.ShowNotification(ResourceManager.Instance.FindStringResource("Error"));
                    this.Host.HideBusyIndicator();
                    this.Host.CloseDialProgressWindow();
                    this.Host.CloseDialConnectWindow();
                });
            }
        }

        public void SetParticipantResolver(IChatParticipantResolver resolver)
        {
            if (resolver == null)
            {
                _chatParticipantResolver = new DefaultChatParticipantResolver();
            }
            else
            {
                _chatParticipantResolver = resolver;
            }
        }

        public void SetAfterShowConferenceStrategy(IStrategy afterShowStratgey)
        {
            _afterShowConferenceStrategy = afterShowStratgey;
        }

        public void SetAfterHideConferenceStrategy(IStrategy afterHideStrategy)
        {
            _afterHideConferenceStrategy = afterHideStrategy;
        }

        public void SetReceivedCallCenterOperatorIdCallback(Action<string> callback)
        {
            _callCenterOperatorIdCallback = callback;
        }

        public void ControlCamera(string displayName, CameraControlCommand command)
        {
            var participant = VendorManager.Instance.GetParticipants().SingleOrDefault(p => p.Name.ToLower().Equals(displayName.ToLower()));
            if (participant == null)
            {
                return;
            }
            VendorManager.Instance.ControlCamera(participant.URI, command);
        }

        public void SetParticipantsChangedCallback(Action<IEnumerable<Participant>> callback)
        {
            this._participantsChangedCallback = callback;
        }

        public async void DirectCallToMember(string memberNumber, string memberName, long groupId)
        {
            ViewModelCore.ShowCallToMemberProgressWindow(memberNumber, memberName);
            LogInfo(string.Format("درخواست تماس به {0} با شماره {1} در گروه {2}", memberName, memberNumber, groupId));
            this.Host.ShowBusyIndicator("لطفا منتظر بمانید ...");
            try
            {
                AssignUserDirectCallRequest request = new AssignUserDirectCallRequest()
                {
                    CalleeMemberMobile = memberNumber,
                    GroupId = groupId
                };
                AssignUserDirectCallResponse rp = await BkBizService.AssignUserDirectCall(request);
                if (rp.Message != null)
                {
                    var executeResult = new
                    {
                        ExecuteSuccess = true,
                        ExecuteMessage = rp.Message
                    };
                    if (!executeResult.ExecuteSuccess)
                    {
                        throw new ChatServiceCallFaultException(executeResult.ExecuteMessage);
                    }
                    else
                    {
                        directCallAssignedUser = rp;
                        _lastStartPhoneUtm = null;
                        #region listento member accept status
                        var channel = ChannelFactory.GetChannel(ChannelTypes.RabbitMQChannel, RabbitMQChannel.GetInfo());
                        channel.SubscribeAsync(rp.RoutingKey, message =>
                        {
                            DispatcherPriority dpPri = new DispatcherPriority();
                            PriorityCustom pc = new PriorityCustom();
                            dpPri = pc.GetPriorityDefault();
                            Dispatcher.InvokeAsync(() =>
                            {
                                switch (message.MessageType)
                                {
                                    default:
                                        Minolor.Common.IO.Recorder.GetInstance().StopPlaySoundLoop();
                                        Loggers.Log.SetInfolog(11111, "End Music File", WhoisLog.AllApps, CategoryLog.Temp, "End Music File");
                                        LogInfo("کاربر تماس ما را پذیرفت");
                                        channel.Stop();
                                        IncommingCallMemberAccepted responseMessage = message as IncommingCallMemberAccepted;
                                        if (responseMessage == null || responseMessage.IsAccepted == false)
                                        {
                                            VendorManager.Instance.CancelEnteringConference();
                                            GoToIdleState();
                                            ViewModelCore.CloseDirectCallProgressWindow();
                                            Host.CloseDialProgressWindow();
                                            this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("CalleeMemberRejectedYouCall"), null);
                                            return;
                                        }
                                        JoinToDirectCallRoom(groupId);
                                        break;
                                }
                            });
                        });
                        #endregion
                    }
                }
                this.Host.HideBusyIndicator();
            }
            catch (Exception e)
            {
                this.Host.ShowBusyIndicator("");
                this.Host.CloseDialProgressWindow();
                AllExceptionHandle(WhoisLog.AllApps, e, true);

                Dispatcher.InvokeAsync(() =>
                {
                    this.Host.ShowBusyIndicator("");
                    this.Host.CloseDialProgressWindow();


                    if (e is ObjectNotFoundException)
                    {
                        this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("MemberNotFoundException"), MessageBoxButton.OK);
                    }
                    else if (e is MemberIsBusyException)
                    {

                        this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("MemberIsBusy"), MessageBoxButton.OK);
                    }
                    else if (e is MemberIsNotOnlineException)
                    {
                        this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("MemberIsNotOnlineException"), MessageBoxButton.OK);
                    }
                    else if (e is NoAvailableLineException)
                    {
                        var maxCaption = ResourceManager.Instance.FindStringResource("NoLineIsAvailableForYourTryAgainLaterCaption");
                        this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("NoLineIsAvailableForYourTryAgainLater"), MessageBoxButton.OK, maxCaption);
                    }
                    else
                    {
                        this.Host.ShowDialogMessageBox(ResourceManager.Instance.FindStringResource("Error"), null);
                    }
                    this.Host.CloseDialConnectWindow();

                });

            }
        }

        #region Helpers
        private void ShowInviteToRoomRequest()
        {
            ViewModelCore.AcceptInviteToRoomCommand = new RelayCommand(AcceptInviteToRoomAction);
            ViewModelCore.RejectInviteToRoomCommand = new RelayCommand(RejectInviteToRoomAction);
            this.Host.ShowInviteToRoomWindow(_inviteToRoomMessage.SenderName, ViewModelCore);
        }
        private bool LoginToIncommingCallRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                UserName = _incommingCallResponseMessage.UserName,
                Password = _incommingCallResponseMessage.Password,
                Uri = _incommingCallResponseMessage.PortalUrl
            });
        }
        private void ShowRemovedByOwnerMessage()
        {
            this.Host.ShowDialogMessageBox("شما توسط مدیر از جلسه خارج شدید", null);
        }
        private bool LoginToCallCenterRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                Uri = _callCenterAsignedUser.PortalUrl,
                UserName = _callCenterAsignedUser.UserName,
                Password = _callCenterAsignedUser.Password
            });
        }
        private void ShowConnectionFailedMessage()
        {
            this.Host.ShowDialogMessageBox("برقراری ارتباط میسر نمی باشد. لطفا مجددا تلاش کنید", null);
        }
        private bool LoginToInvitedRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                Uri = _inviteToRoomMessage.PortalUrl,
                UserName = _inviteToRoomMessage.UserName,
                Password = _inviteToRoomMessage.Password
            });
        }
        private bool LoginToDirectCallRoom()
        {
            return LoginToVendor(new LoginModel()
            {
                Uri = directCallAssignedUser.AssignedUserModel.PortalUrl,
                UserName = directCallAssignedUser.AssignedUserModel.UserName,
                Password = directCallAssignedUser.AssignedUserModel.Password
            });
        }
        #endregion
    }
}
