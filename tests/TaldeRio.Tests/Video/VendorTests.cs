using System;
using System.Linq;
using Minolor.VideoInfra;
using Minolor.VideoInfra.Event.OUT;
using Minolor.VideoInfra.Models;
using Xunit;
using static TaldeRio.Tests.Video.VideoVendor;

namespace TaldeRio.Tests.Video
{
    /// <summary>
    /// The conference jobs through VendorManager.Instance → APIHandler → EvdaFen.Net → the EvdaFen
    /// stand-in, which answers through the callback on its own thread; signing in and moderating
    /// at the portal of the VBS stand-in.
    /// </summary>
    public class VendorTests : IClassFixture<VendorTests.Session>
    {
        /// <summary>
        /// xUnit creates this fixture once, before the first test of the class, and disposes it
        /// after the last test, so Start and Stop bracket every test here.
        /// </summary>
        public class Session : IDisposable
        {
            public Session() { Start(); }

            public void Dispose() { Stop(); }
        }

        [Fact]
        public void VendorStopsAndStartsAgainAndSignsInAndOff()
        {
            SignedInAndIdle();
            // Stopping leaves the endpoint INACTIVE, and StartVendor with Parameters brings it
            // back before a new login.
            Assert.True(Vendor.StopVendor());
            Assert.Equal(EndpointStatus.INACTIVE, Vendor.GetEndpointStatus());
            Assert.True(Vendor.StartVendor(Parameters()));

            Clear();
            Assert.True(Vendor.Login(Account()));
            Expect<SignedInEvent>();
            Assert.Equal(EndpointStatus.REGISTERED, Vendor.GetEndpointStatus());
            Assert.Equal(PortalUser, Vendor.GetCurrentUser().UserID);

            Assert.True(Vendor.SignOff());
            Expect<SignOutEvent>();
            Assert.Equal(EndpointStatus.INACTIVE, Vendor.GetEndpointStatus());
        }

        [Fact]
        public void SignInWithAWrongPasswordIsRefused()
        {
            SignedInAndIdle();
            Vendor.SignOff();
            Expect<SignOutEvent>();

            // Login's return value isn't checked here; the refusal arrives as a LoginEvent for the
            // portal user with error 401, and the endpoint stays INACTIVE.
            Vendor.Login(Account("wrong"));
            var refused = Expect<LoginEvent>();
            Assert.True(refused.HasError);
            Assert.Equal(PortalUser, refused.UserName);
            Assert.Equal(401u, refused.Error);
            Assert.Equal(EndpointStatus.INACTIVE, Vendor.GetEndpointStatus());
        }

        [Fact]
        public void JoinByEntityAndPinListsParticipantsAndLeaves()
        {
            SignedInAndIdle();
            // The room is joined by its entity id and a pin. The first participants event lists
            // only the portal user.
            Assert.True(Vendor.JoinToConference(Room.ToString(), "4321"));
            Expect<ConferenceActiveEvent>();
            Assert.Equal(PortalUser, Expect<ParticipantsChangedEvent>().Participants.Single().Name);
            Assert.Equal(CallState.STATE_IN_CONFERENCE, Vendor.GetCallState());

            // Participants keep their join order, and GetParticipantNameAt is zero-based, so index
            // 1 is Sara.
            Assert.True(FarEnd("participant-joined", "Sara", "sara@127.0.0.1"));
            Assert.Equal(2, Expect<ParticipantsChangedEvent>().Participants.Count());
            Assert.Equal(new[] {PortalUser, "Sara"}, Vendor.GetParticipants().Select(p => p.Name));
            Assert.Equal(2u, Vendor.GetParticipantsCount());
            Assert.Equal("Sara", Vendor.GetParticipantNameAt(1));

            Vendor.LeaveConference();
            Expect<ConferenceEndEvent>();
            Assert.Equal(CallState.STATE_IDLE, Vendor.GetCallState());
        }

        [Fact]
        public void DirectCallIsAnsweredByTheFarEnd()
        {
            SignedInAndIdle();
            // The call stays in STATE_CALLING until the far end answers.
            Assert.True(Vendor.DirectCall("entity-42"));
            Expect<DirectCallingEvent>();
            Assert.Equal(CallState.STATE_CALLING, Vendor.GetCallState());

            Assert.True(FarEnd("call-answered"));
            Expect<ConferenceActiveEvent>();
            Assert.Contains("entity-42", Vendor.GetParticipants().Select(p => p.Name));
        }

        [Fact]
        public void IncomingCallsAreAnsweredAndDeclined()
        {
            SignedInAndIdle();
            // Answering an incoming call and then leaving ends in IdleStateEvent. A second call
            // that is declined also ends idle, with no conference.
            Assert.True(FarEnd("incoming-call", "Reza", "reza@127.0.0.1"));
            Assert.Equal("Reza", Expect<IncomingCallEvent>().Caller);
            Vendor.AnswerIncommingCall();
            Expect<ConferenceActiveEvent>();
            Assert.Contains("Reza", Vendor.GetParticipants().Select(p => p.Name));
            Vendor.LeaveConference();
            Expect<IdleStateEvent>();

            Assert.True(FarEnd("incoming-call", "Reza", "reza@127.0.0.1"));
            Expect<IncomingCallEvent>();
            Vendor.DeclineIncommingCall();
            Expect<IdleStateEvent>();
            Assert.Equal(CallState.STATE_IDLE, Vendor.GetCallState());
        }

        [Fact]
        public void MutesAndVolumesReadBackAsSet()
        {
            InConference();
            // Each mute has two getters that read the same state.
            Vendor.MuteMicrophone();
            Vendor.MuteSpeaker();
            Vendor.MuteCamera();
            Assert.True(Vendor.GetIsMutedMicrophone() && Vendor.IsMicrophoneMuted());
            Assert.True(Vendor.GetIsMutedSpeaker() && Vendor.IsSpeakerMuted());
            Assert.True(Vendor.GetIsMutedVideo() && Vendor.IsCameraMuted());

            Vendor.UnMuteMicrophone();
            Vendor.UnMuteSpeaker();
            Vendor.UnMuteCamera();
            Assert.False(Vendor.GetIsMutedMicrophone() || Vendor.GetIsMutedSpeaker() || Vendor.GetIsMutedVideo());

            // Volumes read back as the unsigned values that were set.
            Vendor.SetMicrophoneVolume(30);
            Vendor.SetSpeakerVolume(70);
            Assert.Equal(30u, Vendor.GetMicrophoneVolume());
            Assert.Equal(70u, Vendor.GetSpeakerVolume());
        }

        [Fact]
        public void SharesTheDesktopFromTheListAndStops()
        {
            InConference();
            var list = Vendor.GetWindowsAndDesktops();
            Assert.Equal(1u, list.SystemDesktopsCount);
            Assert.Equal("TaldeRio", list.AppWindowAppNames.Single());

            Vendor.ShareWindow(list.SysDesktopIds.Single(), true);
            // The share URI ends with the desktop's name and is the only entry until sharing
            // stops.
            var uri = Expect<AddShareEvent>().URI;
            Assert.EndsWith(list.SysDesktopNames.Single(), uri);
            Assert.Equal(new[] {uri}, Vendor.GetWindowShare().URIs);

            Vendor.StopShareWindow();
            Assert.Equal(uri, Expect<RemoveShareEvent>().URI);
            Assert.Equal(0, Vendor.GetWindowShare().AppCount);
        }

        [Fact]
        public void LayoutLimitAndStatisticsFollowTheConference()
        {
            InConference();
            // The manual limit and the preview mode read back as set.
            Vendor.ParticipantsLimit(4);
            Vendor.VideoLayoutPreview(LayoutPreviewMode.PIP);
            Assert.Equal(4u, Vendor.GetParticipantsLimit().ManualLimit);
            Assert.Equal(LayoutPreviewMode.PIP, Vendor.GetPreviewMode());

            FarEnd("participant-joined", "Sara", "sara@127.0.0.1");
            // The predicate makes Expect wait for the event that includes Sara, not an earlier
            // one.
            Expect<ParticipantsChangedEvent>(e => e.Participants.Count() == 2);
            // Statistics list index 0 holds Sara, the far end, not the portal user.
            var statistics = Vendor.GetParticipantStatisticsList(0).Single();
            Assert.Equal("sara@127.0.0.1", statistics.URI);
            Assert.Equal("Sara", statistics.Name);
            Assert.True(Vendor.GetBandwidthInfo().ActualSendBwVideo > 0);
            Assert.True(Vendor.GetRateShaperInfo().NumFramesVideoPriorytyNormal > 0);

            // A muted camera sends no video bandwidth. The camera is unmuted afterwards so the
            // shared session isn't left muted.
            Vendor.MuteCamera();
            Assert.Equal(0u, Vendor.GetBandwidthInfo().ActualSendBwVideo);
            Vendor.UnMuteCamera();
        }

        [Fact]
        public void ChatGoesOutAndComesIn()
        {
            InConference();
            FarEnd("participant-joined", "Sara", "sara@127.0.0.1");
            Vendor.SendGroupChat("salam");
            Vendor.SendPrivateChat("sara@127.0.0.1", "khosh amadi");
            Assert.Contains("OUT GROUP CHAT from " + PortalUser + ": salam", StandInLog());
            Assert.Contains("to sara@127.0.0.1: khosh amadi", StandInLog());

            // An incoming group chat keeps its Persian text and arrives with Sara's display name.
            Assert.True(FarEnd("group-chat", "sara@127.0.0.1", "سلام به همه"));
            var group = Expect<GroupMessageEvent>();
            Assert.Equal(new[] {"sara@127.0.0.1", "Sara", "سلام به همه"}, new[] {group.Sender, group.DisplayName, group.Message});
            Assert.True(FarEnd("private-chat", "sara@127.0.0.1", "only you"));
            Assert.Equal("only you", Expect<PrivateMessageEvent>().Message);
        }

        /// <summary>
        /// What the call-center operator does to the caller in the room, at the portal.
        /// </summary>
        [Fact]
        public void PortalListsMutesAndLeavesAParticipant()
        {
            InConference();
            // Reza joins through the VBS portal. Moderation calls take the room as a string and
            // the participant's Id, not his number.
            Assert.True(Portal.Service.JoinToMemberRoom(Sara, Reza, 10).Success);
            var reza = Vendor.GetParticipants(Room.ToString()).Single(p => p.EntityID == Reza);
            Assert.Equal("Reza Karimi", reza.DisplayName);
            Assert.True(reza.Audio);

            Assert.True(Vendor.MuteMicrophone(Room.ToString(), reza.Id));
            Assert.False(Vendor.GetParticipants(Room.ToString()).Single(p => p.Id == reza.Id).Audio);
            Assert.True(Vendor.UnMuteMicrophone(Room.ToString(), reza.Id));
            Assert.True(Vendor.GetParticipants(Room.ToString()).Single(p => p.Id == reza.Id).Audio);

            Vendor.MuteAllMicrophone(Room.ToString());
            Assert.All(Vendor.GetParticipants(Room.ToString()), p => Assert.False(p.Audio));

            // The first LeaveConference for Reza leaves only Sara in the room; a second one for
            // the same Id returns false.
            Assert.True(Vendor.LeaveConference(Room, reza.Id));
            Assert.Equal(new[] {Sara}, Vendor.GetParticipants(Room.ToString()).Select(p => p.EntityID));
            Assert.False(Vendor.LeaveConference(Room, reza.Id));
        }
    }
}
