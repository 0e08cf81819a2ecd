using System.IO;
using System.Linq;
using System.Xml.Linq;
using Minolor.VBS.DataContracts;
using Xunit;

namespace TaldeRio.Tests.Vbs
{
    /// <summary>
    /// BaseService against the VBS stand-in, each test on a fresh stand-in (stubs/VbsServer/seed.xml):
    /// user 5 has no profile yet; group 10 is owned by user 1 and has one 10-seat and two 5-seat
    /// rooms; call center 20 has operator 3; schedule 30 runs now and schedule 31 has ended.
    /// </summary>
    public class BaseServiceTests
    {
        /// <summary>
        /// The last digit of each number matches a seeded user id. Sara is user 1, the owner of
        /// group 10, and Mina is user 3, the operator of call center 20. NewUser is user 5, who has
        /// no profile.
        /// </summary>
        private const string Sara = "98-9120000001", Reza = "98-9120000002", Mina = "98-9120000003",
            Ali = "98-9120000004", NewUser = "98-9120000005", Nazanin = "98-9120000006";

        [Fact]
        public void SignInBySmsAcceptsThePrintedCodeOnlyAndTellsUsersFromProfiles()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var sms = vbs.Service.SendSms(NewUser);
                Assert.True(sms.Success);
                string code = vbs.SmsCode(NewUser);

                // The wrong code is whichever of two fixed values differs from the printed one, so
                // the rejection can't be a chance match. For example, if "11111" was printed,
                // "22222" is sent and the answer must be 2.
                Assert.Equal(2, vbs.Service.CheckEnterCode(NewUser, 1, code == "11111" ? "22222" : "11111"));
                Assert.Equal(1, vbs.Service.CheckEnterCode(NewUser, 1, code));
                // NewUser counts as a user but not as a profile, so UserExist answers 1 while
                // ProfileExist answers 2. A number outside the seed gets 2 from UserExist.
                Assert.Equal(1, vbs.Service.UserExist(NewUser));
                Assert.Equal(2, vbs.Service.UserExist("98-9129999999"));
                Assert.Equal(2, vbs.Service.ProfileExist(NewUser));
                Assert.Equal(1, vbs.Service.ProfileExist(Sara));
            }
        }

        [Fact]
        public void AnInstalledAppLogsInToASessionThatEndsAtLogout()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                // SaveApp returns a nullable id. CheckApp gives 1 only for the install key the app
                // was saved with, and 2 for any other key.
                long appId = s.SaveApp(1, "install-1", Reza).Value;
                Assert.Equal(1, s.CheckApp("install-1", appId, 1));
                Assert.Equal(2, s.CheckApp("install-2", appId, 1));

                // The async login returns 1, while the synchronous Login returns the session id
                // that CheckSession then accepts.
                Assert.Equal(1L, s.LoginTaskAsync(Reza, "install-1", appId, 1).Result);
                long session = s.Login(Reza, "install-1", appId, 1);
                Assert.True(session > 0);
                Assert.Equal(1, s.CheckSession(Reza, "install-1", appId, 1, session));

                // Once the session is logged out it checks as 2, and a second Logout on it returns
                // false.
                Assert.True(s.LogoutTaskAsync(Reza, session).Result);
                Assert.Equal(2, s.CheckSession(Reza, "install-1", appId, 1, session));
                Assert.False(s.Logout(Reza, session));
            }
        }

        [Fact]
        public void ProfileStatusAndDeviceAreKeptPerUser()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                Assert.Null(s.GetUserProfile(NewUser));
                // The sixth argument, 2, reads back further down as IsMale false.
                Assert.Equal(1, s.SaveUSer(NewUser, "neda@example.com", "Neda", "Sadeghi", "1369/05/21", 2, "secret"));
                Assert.Equal("Neda", s.GetUserProfile(NewUser).FirstName);

                Assert.True(s.ChangeStatus(MemberStatus.Busy, NewUser));
                var user = s.SearchMinolorUser(NewUser);
                Assert.Equal(MemberStatus.Busy, user.Status);
                Assert.Equal("neda@example.com", user.EmailAddress);
                Assert.False(user.IsMale);

                // Only the most recently saved and updated address checks as 1. An address never
                // saved gives 2, and the replaced AA-BB gives 5.
                Assert.Equal(1, s.SaveMacAddress(NewUser, "AA-BB"));
                Assert.Equal(1, s.UpdateMacAddress(NewUser, "AA-BB"));
                Assert.Equal(2, s.CheckMacAddress(NewUser, "CC-DD"));
                Assert.Equal(1, s.SaveMacAddress(NewUser, "CC-DD"));
                Assert.Equal(1, s.UpdateMacAddress(NewUser, "CC-DD"));
                Assert.Equal(5, s.CheckMacAddress(NewUser, "AA-BB"));
                Assert.Equal(1, s.CheckMacAddress(NewUser, "CC-DD"));
            }
        }

        [Fact]
        public void GroupMembersTakeSeatsOnlyWhileRoomsOfThatSizeAreLeft()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                var group = s.GetOrganizationalGroups(Sara).Groups.Single();
                Assert.Equal(10, group.GroupId);
                Assert.True(group.IsModerator);
                // The seeded group has three members.
                Assert.Equal(3, s.GetGroupMembers(10).Count());

                // Under the seed, one 5-seat add succeeds and the next is refused with
                // SeatIsFinished.
                Assert.True(s.AddMemberNew(Nazanin, 10, 5).Success);
                Assert.Equal(AddMemberNewReason.SeatIsFinished, s.AddMemberNew(Mina, 10, 5).Reason);
                var added = s.GetGroupMembers(10).Single(m => m.MobileNumber == Nazanin);
                Assert.True(added.Is5Seat);

                // Updating the added member's seat to 0 frees the seat, so Mina's second attempt
                // succeeds.
                Assert.True(s.UpdateMemberNew(added.Id, 0).Success);
                Assert.True(s.AddMemberNew(Mina, 10, 5).Success);
                Assert.True(s.RemoveMember(Nazanin, 10).Success);
                // The list keeps its order: Nazanin's removal leaves the seeded members followed
                // by Mina, who was added last.
                Assert.Equal(new[] { Sara, Reza, Ali, Mina }, s.GetGroupMembers(10).Select(m => m.MobileNumber));
            }
        }

        [Fact]
        public void TheGroupAdminRegistersAnUnknownNumberOnce()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                Assert.Null(s.SearchMinolorUser("98-9120000009"));
                // The admin's group is 10. The second save of the same number is refused with
                // UserExists instead of overwriting the first.
                Assert.True(s.SaveMinolorUser("Leila", "Karimi", "98-9120000009", "leila@example.com", 10, 0).Success);
                Assert.Equal("Karimi", s.SearchMinolorUser("98-9120000009").LastName);
                Assert.Equal(SaveMinolorUserReason.UserExists, s.SaveMinolorUser("Leila", "Karimi", "98-9120000009", "leila@example.com", 10, 0).Reason);
            }
        }

        [Fact]
        public void MembersJoinTheOwnersRoomAndLeaveIt()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                // Before the owner opens the room, a member can't join it.
                Assert.False(s.JoinToMemberRoom(Sara, Reza, 10).Success);

                // Each joiner gets an account of their own, with the same RoomId but a different
                // UserName.
                var own = s.JoinToOwnRoom(Sara, 1, 10);
                Assert.True(own.Success);
                Assert.StartsWith("portal-user-", own.AssignedUser.UserName);
                var member = s.JoinToMemberRoom(Sara, Reza, 10);
                Assert.True(member.Success);
                Assert.Equal(own.AssignedUser.RoomId, member.AssignedUserModel.RoomId);
                Assert.NotEqual(own.AssignedUser.UserName, member.AssignedUserModel.UserName);

                Assert.True(s.Invite(new[] { Ali }, Sara, 10).Success);
                vbs.WaitFor(l => l == "invite " + Ali + " to room " + own.AssignedUser.RoomId + " by " + Sara);

                // Leaving works once and returns 1; leaving the same room again returns 2.
                Assert.Equal(1, s.LeaveConference(Reza, own.AssignedUser.RoomId, 0));
                Assert.Equal(2, s.LeaveConference(Reza, own.AssignedUser.RoomId, 0));
            }
        }

        [Fact]
        public void CallersQueueUpAndTheOperatorTakesTheFirstIntoARoom()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                // Two call centers are listed, in id order 20 then 21.
                Assert.Equal(new long?[] { 20, 21 }, s.GetCallCenterList().Select(c => c.Id));
                Assert.Equal(Mina, s.GetOperators(20).Single().MobileNumber);
                Assert.Empty(s.GetCallersQueue(20, Mina).CallersQueueList);

                // Queue positions are zero-based: Ali, who is first, is at 0 and Reza at 1. The
                // operator sees two waiting callers in the order they joined.
                long first = s.CreateCallCenterQueue(Ali, 1, 20).CreatedQueueID;
                long second = s.CreateCallCenterQueue(Reza, 2, 20).CreatedQueueID;
                Assert.Equal(0, s.GetDuringQueueCustomer(first));
                Assert.Equal(1, s.GetDuringQueueCustomer(second));
                Assert.Equal(2, s.GetDuringQueueOperator(20));
                Assert.Equal(new[] { Ali, Reza }, s.GetCallersQueue(20, Mina).CallersQueueList.Select(c => c.MobileNumber));

                // Ali is a caller, not an operator, so he can't be assigned. Mina gets a room, and
                // dequeuing into it takes the head of the queue, Ali, which leaves one caller
                // waiting.
                Assert.Equal(AssignUserOperatorReason.NumberNotInCallCenter, s.AssignUserOperator(Ali, 1, 20).Reason);
                var assigned = s.AssignUserOperator(Mina, 1, 20);
                Assert.True(assigned.Success);
                var taken = s.DequeueCallCenter(assigned.AssignedUser.RoomId, 20);
                Assert.True(taken.Success);
                Assert.Equal(Ali, taken.MobileNumber);
                Assert.Equal(1, s.GetDuringQueueOperator(20));
            }
        }

        [Fact]
        public void MeetingsListJoinShowAttendanceAndExpire()
        {
            using (var vbs = VbsStandIn.Start())
            {
                var s = vbs.Service;
                // The date range is wide enough to take in every schedule, yet only schedule 30 is
                // listed for Reza.
                var schedule = s.GetSchedules(Reza, "1300/01/01", "1500/12/30").Single();
                Assert.Equal(30, schedule.Id);

                var joined = s.AssignMeetingUser(30, Reza, 1);
                Assert.True(joined.Success);
                Assert.False(joined.IsAdmin);
                // Joining schedule 31, which has ended, is refused with the InternalServerError
                // reason.
                Assert.Equal(MeetingAssignUserReason.InternalServerError, s.AssignMeetingUser(31, Sara, 1).Reason);

                // After joining, Reza shows as Online and is the only attendee, while Sara is
                // listed as admin of the schedule.
                var users = s.GetScheduleUsers(30).ToList();
                Assert.Equal(MemberStatus.Online, users.Single(u => u.MobileNumber == Reza).UserStatus);
                Assert.True(users.Single(u => u.MobileNumber == Sara).IsAdmin);
                Assert.Equal(Reza, s.GetScheduleAttendance(30).Single().MobileNumber);

                Assert.False(s.IsExpired(30).IsExpired);
                Assert.True(s.IsExpired(31).IsExpired);
            }
        }

        [Fact]
        public void CheckVersionGivesAnOlderVersionThePackageToItsAccountOnly()
        {
            using (var vbs = VbsStandIn.Start())
            {
                Assert.Equal("1", vbs.Service.CheckVersion("client@updates.example", "PASSWORD_PLACEHOLDER", "1.0.0.0"));
                Assert.EndsWith("/update.zip", vbs.Service.CheckVersion("client@updates.example", "PASSWORD_PLACEHOLDER", "0.9.0.0"));
                Assert.Equal("40", vbs.Service.CheckVersion("client@updates.example", "wrong", "1.0.0.0"));
            }
        }

        [Fact]
        public void AccessDeniedMakesBaseServiceLogInAgainAndRetry()
        {
            using (var vbs = VbsStandIn.Start())
            {
                Assert.Equal(1, vbs.Service.UserExist(Sara));
                vbs.WaitFor(l => l == "userExist: 1");
                Assert.Equal(new[] { "userExist: 20", "altLogin: 200", "userExist: 1" }, vbs.Lines.Skip(1));
            }
        }

        /// <summary>The date service answers its code 20 as text: the conversion is retried and its date returned.</summary>
        [Fact]
        public void ADateIsConvertedAfterTheAccessDeniedRetry()
        {
            using (var vbs = VbsStandIn.Start())
            {
                // The date comes from the retry, not from the first reply, which was the text
                // "20".
                Assert.Equal("1403/01/01", vbs.Service.ChangeMiladiToFarsi("2024-03-20"));
                Assert.Equal(new[] { "changeMiladiToFarsi: 20", "altLogin: 200", "changeMiladiToFarsi: 1403/01/01" }, vbs.Lines.Skip(1));
            }
        }

        [Fact]
        public void ARefusedAltLoginEndsTheCallWithTheFailureValue()
        {
            var seed = XElement.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "seed.xml"));
            seed.SetAttributeValue("altPassword", "another");
            var file = Path.GetTempFileName();
            seed.Save(file);
            using (var vbs = VbsStandIn.Start(file))
            {
                Assert.Equal(-1, vbs.Service.UserExist(Sara));
                vbs.WaitFor(l => l == "altLogin: 20");
                Assert.Equal(new[] { "userExist: 20", "altLogin: 20" }, vbs.Lines.Skip(1));
            }
        }
    }
}
