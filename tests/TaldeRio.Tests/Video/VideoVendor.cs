using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Minolor.Common.Event;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event;
using Minolor.VideoInfra.Event.OUT;
using Minolor.VideoInfra.Models;
using Minolor.VideoInfra.VideoEvent;
using TaldeRio.Tests.Common;
using TaldeRio.Tests.Vbs;

namespace TaldeRio.Tests.Video
{
    /// <summary>
    /// The video vendor as the program drives it: VendorManager.Instance over the APIHandler named
    /// in App.config, on the EvdaFen stand-in (stubs/EvdaFen). The portal is the VBS stand-in, and
    /// the portal account is the one VBS gives Sara for her own room, as the program gets it.
    /// Collects what is published on CompositeVideoInfraEvent.
    /// </summary>
    internal static class VideoVendor
    {
        [DllImport("libEvdaFenDll.so")]
        private static extern int EvdaFenStubFarEnd(string what, string arg1, string arg2);

        private static readonly List<VendorEventBase> Events = new List<VendorEventBase>();
        private static string _logDirectory;
        private static VbsStandIn _vbs;
        private static Minolor.VBS.DataContracts.AssignUser _account;

        public const string Sara = "98-9120000001", Reza = "98-9120000002";

        public static VendorManager Vendor { get { return VendorManager.Instance; } }

        public static VbsStandIn Portal { get { return _vbs; } }

        /// <summary>Sara's own room, the conference the portal moderation acts on.</summary>
        public static long Room { get { return _account.RoomId; } }

        public static string PortalUser { get { return _account.UserName; } }

        /// <summary>
        /// Starts the VBS stand-in and the vendor once, as the conference window does with its
        /// video panel.
        /// </summary>
        public static VendorManager Start()
        {
            lock (Events)
            {
                if (_logDirectory == null)
                {
                    _vbs = VbsStandIn.Start();
                    _account = _vbs.Service.JoinToOwnRoom(Sara, 1, 10).AssignedUser;
                    _logDirectory = Path.Combine(CommonSetup.Init(), "Dalmevel");
                    EventAggregatorManager.Current.GetEvent<CompositeVideoInfraEvent>().Subscribe(e => { lock (Events) Events.Add(e); });
                    if (!Vendor.StartVendor(Parameters()))
                        throw new InvalidOperationException("the vendor did not start");
                }
            }
            return Vendor;
        }

        public static Dictionary<string, object> Parameters()
        {
            return new Dictionary<string, object>
            {
                {Minolor.VideoInfra.Parameters.VIDEO_PANEL_HANDLE_PARAMETER_NAME, new IntPtr(0x5101)},
                {Minolor.VideoInfra.Parameters.VIDEO_RECTANGLE_HANDLE_PARAMETER_NAME, new Rectangle(0, 0, 640, 360)},
                {Minolor.VideoInfra.Parameters.VIDEO_LOG_DIRECTORY_PATH_PARAMETER_NAME, _logDirectory}
            };
        }

        /// <summary>Stops the vendor and the VBS stand-in.</summary>
        public static void Stop()
        {
            Vendor.StopVendor();
            Vendor.Uninitialize();
            _vbs.Dispose();
        }

        /// <summary>Forgets what was published so far.</summary>
        public static void Clear()
        {
            lock (Events) Events.Clear();
        }

        /// <summary>Waits for the first event of type T (that matches) since the last Clear, and takes it.</summary>
        public static T Expect<T>(Func<T, bool> match = null) where T : VendorEventBase
        {
            T found = null;
            SpinWait.SpinUntil(() =>
            {
                lock (Events)
                {
                    found = Events.OfType<T>().FirstOrDefault(e => match == null || match(e));
                    if (found != null) Events.Remove(found);
                }
                return found != null;
            }, 10000);
            if (found == null)
                throw new TimeoutException("no " + typeof(T).Name + " was published");
            return found;
        }

        /// <summary>Has the stand-in act as a far end; false when its state does not allow it.</summary>
        public static bool FarEnd(string what, string arg1 = null, string arg2 = null)
        {
            return EvdaFenStubFarEnd(what, arg1, arg2) == 1;
        }

        public static LoginModel Account(string password = null)
        {
            return new LoginModel {Uri = _account.PortalUrl, UserName = _account.UserName, Password = password ?? _account.Password};
        }

        /// <summary>Signs in unless already signed in, and leaves any call or conference.</summary>
        public static void SignedInAndIdle()
        {
            Start();
            if (Vendor.GetEndpointStatus() == EndpointStatus.INACTIVE)
            {
                Clear();
                Vendor.Login(Account());
                var refused = Expect<VendorEventBase>(e => e is SignedInEvent || e is LoginEvent) as LoginEvent;
                if (refused != null)
                    throw new InvalidOperationException("the sign-in was refused: " + refused.Error);
            }
            if (Vendor.GetCallState() != CallState.STATE_IDLE)
            {
                Clear();
                Vendor.LeaveConference();
                Vendor.DeclineIncommingCall();
                Vendor.CancelEnteringConference();
                Expect<IdleStateEvent>();
            }
            Clear();
        }

        /// <summary>Joins a conference and waits until it is active.</summary>
        public static void InConference()
        {
            SignedInAndIdle();
            Vendor.JoinToConference(Room.ToString(), "1234");
            Expect<ConferenceActiveEvent>();
            Expect<ParticipantsChangedEvent>();
        }

        public static string StandInLog()
        {
            return File.ReadAllText(Path.Combine(_logDirectory, "dalmevel_stub.log"));
        }
    }
}
