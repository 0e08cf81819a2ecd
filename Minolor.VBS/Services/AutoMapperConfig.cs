/*
 * Converts VBS rows and service responses into the contract types of Minolor.VBS.DataContracts,
 * and converts users back the other way. Configure builds one AutoMapper configuration holding
 * every map and stores the resulting mapper in the static Mapper property for callers to use. Most
 * maps copy lower-case source members onto PascalCase destination members, sometimes under another
 * name. Several maps turn nullable codes into enums, flags or fixed defaults, and a few parse
 * strings into TimeSpan or PersianDate values.
 */
using Minolor.Common.Date;
using System;
using Minolor.VBS.DataContracts;
using AutoMapper;

namespace Minolor.VBS.Services
{
    /// <summary>
    /// With no access modifier the class is internal, and all its members are static, so it only
    /// carries the shared mapper and the method that fills it.
    /// </summary>
    class AutoMapperConfig
    {
        /// <summary>
        /// This assembly's own maps, built by Configure. It is null until Configure has run, so
        /// Configure must run once before any Mapper.Map call for these types.
        /// </summary>
        internal static IMapper Mapper { get; private set; }

        /// <summary>
        /// Registers all maps on a MapperConfiguration of this assembly and keeps its mapper.
        /// </summary>
        public static void Configure()
        {
            // Every map is registered inside this lambda. The lambda runs while the
            // MapperConfiguration is being built, and the maps belong only to this configuration
            // and the mapper created from it.
            var config = new MapperConfiguration(cfg =>
            {
            #region old
            // A null status falls back to MemberStatus.NoResponse and a null roleId falls back to
            // UserCallCenterRole.CallCenterMember. Other values are cast straight to the enum, so
            // a status of 2 becomes (MemberStatus)2 whether or not that value is named. fileUrl is
            // copied into LogoFileName as it stands.
            cfg.CreateMap<VBS.TlVUserCallCenter, UserCallCenter>()
                .ForMember(dest => dest.CallCenterId, opt => opt.MapFrom(src => src.callCenterId))
                .ForMember(dest => dest.CallCenterName, opt => opt.MapFrom(src => src.callCenterName))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.LogoFileName, opt => opt.MapFrom(src => src.fileUrl))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.RoleDescription, opt => opt.MapFrom(src => src.roleDesc))
                .ForMember(dest => dest.MinolorUserId, opt => opt.MapFrom(src => src.shurId))
                .ForMember(dest => dest.UserStatus, opt => opt.MapFrom(src => src.status.HasValue ? (MemberStatus)src.status : MemberStatus.NoResponse))
                .ForMember(dest => dest.UserRole, opt => opt.MapFrom(src => src.roleId.HasValue ? (UserCallCenterRole)src.roleId : UserCallCenterRole.CallCenterMember));

            // The same source type also maps to CallCenter. Here Id takes callCenterId rather than
            // the row's own id, so the result identifies the call center and not the membership
            // row.
            cfg.CreateMap<VBS.TlVUserCallCenter, CallCenter>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.callCenterId))
                .ForMember(dest => dest.LogoFileName, opt => opt.MapFrom(src => src.fileUrl))
                .ForMember(dest => dest.CallCenterName, opt => opt.MapFrom(src => src.callCenterName));

            // All members are copied one to one except the key, which comes from schdId into Id.
            // No conversion or defaulting happens in this map, so nulls and date or time values
            // pass through in the form the source holds them.
            cfg.CreateMap<VBS.TlVSchedule, MeetingSchdule>()
                .ForMember(dest => dest.CheckBoxSelected, opt => opt.MapFrom(src => src.checkBoxSelected))
                .ForMember(dest => dest.CsprId, opt => opt.MapFrom(src => src.csprId))
                .ForMember(dest => dest.Description, opt => opt.MapFrom(src => src.description))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.displayName))
                .ForMember(dest => dest.EndDate, opt => opt.MapFrom(src => src.endDate))
                .ForMember(dest => dest.EndTime, opt => opt.MapFrom(src => src.endTime))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.name))
                .ForMember(dest => dest.RoleId, opt => opt.MapFrom(src => src.roleId))
                .ForMember(dest => dest.RoleType, opt => opt.MapFrom(src => src.roleType))
                .ForMember(dest => dest.RoomId, opt => opt.MapFrom(src => src.roomId))
                .ForMember(dest => dest.RoomName, opt => opt.MapFrom(src => src.roomName))
                .ForMember(dest => dest.SchdDate, opt => opt.MapFrom(src => src.schdDate))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.schdId))
                .ForMember(dest => dest.ShurId, opt => opt.MapFrom(src => src.shurId))
                .ForMember(dest => dest.StartTime, opt => opt.MapFrom(src => src.startTime));

            // userMapId is explicitly cast to long here, while the other AssignUser maps copy it
            // without a cast. RoomId is not configured in this map.
            cfg.CreateMap<VBS.AssignUserModel, AssignUser>()
                .ForMember(dest => dest.Password, opt => opt.MapFrom(src => src.realUserPass))
                .ForMember(dest => dest.PortalUrl, opt => opt.MapFrom(src => src.portalUrl))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.realUserName))
                .ForMember(dest => dest.UserMapId, opt => opt.MapFrom(src => (long)src.userMapId));

            // Unlike the AssignUserModel map, this one also copies roomId into RoomId.
            cfg.CreateMap<VBS.AssignOwnUserModel, AssignUser>()
                .ForMember(dest => dest.PortalUrl, opt => opt.MapFrom(src => src.portalUrl))
                .ForMember(dest => dest.Password, opt => opt.MapFrom(src => src.realUserPass))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.realUserName))
                .ForMember(dest => dest.UserMapId, opt => opt.MapFrom(src => src.userMapId))
                .ForMember(dest => dest.RoomId, opt => opt.MapFrom(src => src.roomId));

            // Id comes from the row's own id here, whereas the TlVUserCallCenter map fills Id from
            // callCenterId.
            cfg.CreateMap<VBS.TlVCallCenter, CallCenter>()
                .ForMember(dest => dest.AgreementId, opt => opt.MapFrom(src => src.agreementId))
                .ForMember(dest => dest.CallCenterName, opt => opt.MapFrom(src => src.callCenterName))
                .ForMember(dest => dest.CsprId, opt => opt.MapFrom(src => src.csprId))
                .ForMember(dest => dest.CustomerId, opt => opt.MapFrom(src => src.customerId))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.ProductName, opt => opt.MapFrom(src => src.productName))
                .ForMember(dest => dest.LogoFileName, opt => opt.MapFrom(src => src.fileUrl));
                  

            // This is the only AssignUser map that sets MemberId. Credentials and the portal URL
            // are copied the same way as in the other AssignUser maps.
            cfg.CreateMap<VBS.AssignUserConferenceModel, AssignUser>()
                .ForMember(dest => dest.MemberId, opt => opt.MapFrom(src => src.memberId))
                .ForMember(dest => dest.PortalUrl, opt => opt.MapFrom(src => src.portalUrl))
                .ForMember(dest => dest.Password, opt => opt.MapFrom(src => src.realUserPass))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.realUserName))
                .ForMember(dest => dest.UserMapId, opt => opt.MapFrom(src => src.userMapId));

            // Success is true only when retCode has a value and retCode.Equals(1) holds. For
            // example, a retCode of 1 gives true, while 0, 2 or null all give false.
            cfg.CreateMap<VBS.ResponseDeQueue, DequeueCallCenterResponse>()
                .ForMember(dest => dest.Success, opt => opt.MapFrom(src => src.retCode.HasValue &&
                                                            src.retCode.Equals(1) ? true : false))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber));


            // When roomId or userMapId is missing, the destination gets -1 instead of 0. A caller
            // can therefore tell "not returned" apart from a real id only by checking for -1.
            cfg.CreateMap<VBS.ResponseAssignUserOperator, AssignUser>()
                .ForMember(dest => dest.PortalUrl, opt => opt.MapFrom(src => src.portalUrl))
                .ForMember(dest => dest.Password, opt => opt.MapFrom(src => src.realUserPass))
                .ForMember(dest => dest.UserName, opt => opt.MapFrom(src => src.realUserName))
                .ForMember(dest => dest.RoomId, opt => opt.MapFrom(src => src.roomId.HasValue ? src.roomId.Value : -1))
                .ForMember(dest => dest.UserMapId, opt => opt.MapFrom(src => src.userMapId.HasValue ? src.userMapId.Value : -1))
                   ;

            // A null id becomes 0. A null roleType becomes UserCallCenterRole.Admin, which differs
            // from the TlVUserCallCenter map, where a missing role defaults to CallCenterMember.
            cfg.CreateMap<VBS.TlVRole, UserRole>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id.HasValue ? src.id.Value : 0))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.Role, opt => opt.MapFrom(src => src.roleType.HasValue ? (UserCallCenterRole)src.roleType : UserCallCenterRole.Admin));





            // A null moderator gives IsAdmin false, a null participantID gives 0, and a null
            // status gives NoResponse. The source member mobile, not mobileNumber, feeds
            // MobileNumber.
            cfg.CreateMap<VBS.UserScheduleStatus, UserMeetingSchdule>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.IsAdmin, opt => opt.MapFrom(src => src.moderator.HasValue ? src.moderator.Value : false))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobile))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.displayName))
                .ForMember(dest => dest.ParticipantId, opt => opt.MapFrom(src => src.participantID.HasValue ? src.participantID.Value : 0))
                .ForMember(dest => dest.UserStatus, opt => opt.MapFrom(src => !src.status.HasValue ? MemberStatus.NoResponse : (MemberStatus)src.status.Value));



            // The start and end times are strings read with TimeSpan.Parse, so "08:30" becomes 8
            // hours 30 minutes. TimeSpan.Parse throws on a null or malformed string, which makes
            // the whole Map call for that row fail.
            cfg.CreateMap<VBS.TlVShurUrmp, ScheduleUserAttendance>()
                .ForMember(dest => dest.EndTime, opt => opt.MapFrom(src => TimeSpan.Parse(src.endTime)))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.ScheduleId, opt => opt.MapFrom(src => src.schdId))
                .ForMember(dest => dest.StartTime, opt => opt.MapFrom(src => TimeSpan.Parse(src.startTime)));

            // IsModerator is true only when roleId has a value equal to 3, and HasRoom is true
            // only when roomStatus equals 1. Null seat counts, both total and assigned, become 0.
            // allMembers and onlineUser feed MembersCount and OnlineMembers.
            cfg.CreateMap<VBS.TlVGroup, OrganizationalGroup>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.Name, opt => opt.MapFrom(src => src.name))
                .ForMember(dest => dest.GroupId, opt => opt.MapFrom(src => src.groupId))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
                .ForMember(dest => dest.MinolorUserId, opt => opt.MapFrom(src => src.shurId))
                .ForMember(dest => dest.MembersCount, opt => opt.MapFrom(src => src.allMembers))
                .ForMember(dest => dest.OnlineMembers, opt => opt.MapFrom(src => src.onlineUser))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.TenSeatCount, opt => opt.MapFrom(src => src.countTenSeat.HasValue ? src.countTenSeat.Value : 0))
                .ForMember(dest => dest.FiveSeatCount, opt => opt.MapFrom(src => src.countFiveSeat.HasValue ? src.countFiveSeat.Value : 0))
                .ForMember(dest => dest.IsModerator, opt => opt.MapFrom(src => (src.roleId.HasValue && src.roleId.Value.Equals(3) ? true : false)))
                .ForMember(dest => dest.AssignedTenSeat, opt => opt.MapFrom(src => src.assignedTenSeat.HasValue ? src.assignedTenSeat.Value : 0))
                .ForMember(dest => dest.AssignedFiveSeat, opt => opt.MapFrom(src => src.assignedFiveSeat.HasValue ? src.assignedFiveSeat.Value : 0))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => !src.status.HasValue ? MemberStatus.NoResponse : (MemberStatus)src.status.Value))
                .ForMember(dest => dest.HasRoom, opt => opt.MapFrom(src => !src.roomStatus.HasValue ? false : src.roomStatus.Value.Equals(1) ? true : false));


            // The seat value is cast to Int64 before comparing, so a seat of 5 sets only Is5Seat,
            // 10 sets only Is10Seat, and null or any other value leaves both false. When
            // roomStatus is null, HasRoom and HasNoRoom are both false, so they are not simple
            // opposites. A roomStatus of 1 gives HasRoom true, and a roomStatus of 0 gives
            // HasNoRoom true. Status is cast to decimal, then to int, then to the enum, so a
            // fractional value is truncated, for example 2.7 becomes (MemberStatus)2.
            cfg.CreateMap<VBS.TlVMemberGroup, OrganizationalGroupMember>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.GroupId, opt => opt.MapFrom(src => src.groupId))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
                .ForMember(dest => dest.MinolorUserId, opt => opt.MapFrom(src => src.shurId))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.Is5Seat, opt => opt.MapFrom(src => (src.seat.HasValue && (Int64)src.seat.Value == 5)))
                .ForMember(dest => dest.Is10Seat, opt => opt.MapFrom(src => (src.seat.HasValue && (Int64)src.seat.Value == 10)))
                .ForMember(dest => dest.HasRoom, opt => opt.MapFrom(src => (src.roomStatus.HasValue ? (Int64)src.roomStatus.Value == 1L : false)))
                .ForMember(dest => dest.HasNoRoom, opt => opt.MapFrom(src => (src.roomStatus.HasValue ? (Int64)src.roomStatus.Value != 1L : false)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => (src.status.HasValue ? (MemberStatus)(int)(decimal)src.status : MemberStatus.NoResponse)))
               ;

            // IsMale is true only for a sex value of 1; null or any other value gives false.
            // birthDate goes through PersianDate.Parse, and a null status becomes NoResponse.
            cfg.CreateMap<VBS.TlMinolorUsers, MinolorUser>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
                .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
                .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.displayName))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
                .ForMember(dest => dest.SematShoghli, opt => opt.MapFrom(src => src.sematShoghli))
                .ForMember(dest => dest.EmailAddress, opt => opt.MapFrom(src => src.emailAddress))
                .ForMember(dest => dest.IsMale, opt => opt.MapFrom(src => (!src.sex.HasValue ? false : src.sex.Value.Equals(1) ? true : false)))
                .ForMember(dest => dest.BirthDate, opt => opt.MapFrom(src => PersianDate.Parse(src.birthDate)))
                .ForMember(dest => dest.Status, opt => opt.MapFrom(src => (!src.status.HasValue ? MemberStatus.NoResponse : (MemberStatus)src.status)));

            // This reverse map writes sex as 1 for IsMale true and 2 otherwise. A row read with a
            // null or unexpected sex therefore comes back as 2, and a null status comes back as
            // the integer of NoResponse. birthDate is written with BirthDate.ToString(), and the
            // forward map reads that string back with PersianDate.Parse.
            cfg.CreateMap<MinolorUser, VBS.TlMinolorUsers>()
                .ForMember(dest => dest.id, opt => opt.MapFrom(src => src.Id))
                .ForMember(dest => dest.lastName, opt => opt.MapFrom(src => src.LastName))
                .ForMember(dest => dest.firstName, opt => opt.MapFrom(src => src.FirstName))
                .ForMember(dest => dest.displayName, opt => opt.MapFrom(src => src.DisplayName))
                .ForMember(dest => dest.mobileNumber, opt => opt.MapFrom(src => src.MobileNumber))
                .ForMember(dest => dest.sematShoghli, opt => opt.MapFrom(src => src.SematShoghli))
                .ForMember(dest => dest.emailAddress, opt => opt.MapFrom(src => src.EmailAddress))
                .ForMember(dest => dest.sex, opt => opt.MapFrom(src => src.IsMale ? 1 : 2))
                .ForMember(dest => dest.birthDate, opt => opt.MapFrom(src => src.BirthDate.ToString()))
                .ForMember(dest => dest.status, opt => opt.MapFrom(src => (int)src.Status));


            // Status and Sex are copied as raw values here, unlike the MinolorUser map, which
            // turns them into MemberStatus and IsMale with defaults for null.
            cfg.CreateMap<VBS.TlMinolorUsers, UserProfile>()
           .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.id))
            .ForMember(dest => dest.BirthDate, opt => opt.MapFrom(src => src.birthDate))
            .ForMember(dest => dest.CheckBoxSelected, opt => opt.MapFrom(src => src.checkBoxSelected))
            .ForMember(dest => dest.CsprId, opt => opt.MapFrom(src => src.csprId))
            .ForMember(dest => dest.CustomerId, opt => opt.MapFrom(src => src.customerId))
            .ForMember(dest => dest.EmailAddress, opt => opt.MapFrom(src => src.emailAddress))
            .ForMember(dest => dest.FirstName, opt => opt.MapFrom(src => src.firstName))
            .ForMember(dest => dest.LastName, opt => opt.MapFrom(src => src.lastName))
            .ForMember(dest => dest.Locked, opt => opt.MapFrom(src => src.locked))
            .ForMember(dest => dest.MessageStatus, opt => opt.MapFrom(src => src.messageStatus))
            .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber))
            .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.displayName))
            .ForMember(dest => dest.SematShoghli, opt => opt.MapFrom(src => src.sematShoghli))
            .ForMember(dest => dest.Sex, opt => opt.MapFrom(src => src.sex))
            .ForMember(dest => dest.Status, opt => opt.MapFrom(src => src.status))
            .ForMember(dest => dest.UserType, opt => opt.MapFrom(src => src.userType))
            .ForMember(dest => dest.Password, opt => opt.MapFrom(src => src.password))
            .ForMember(dest => dest.PrimaryKey, opt => opt.MapFrom(src => src.primaryKey));

            // The queue entry's userName becomes DisplayName. Only these two members are
            // configured.
            cfg.CreateMap<VBS.ResponseCallCenterQueueModel, CallerInfo>()
                .ForMember(dest => dest.DisplayName, opt => opt.MapFrom(src => src.userName))
                .ForMember(dest => dest.MobileNumber, opt => opt.MapFrom(src => src.mobileNumber));





            // The source key member is spelled gropId, and it is the one copied into Id.
            cfg.CreateMap<VBS.TlRoomGroup, RoomGroup>()
                .ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.gropId))
                .ForMember(dest => dest.CountRoom, opt => opt.MapFrom(src => src.countRoom))
                .ForMember(dest => dest.SeatOfRoom, opt => opt.MapFrom(src => src.seatOfRoom));




            #endregion
            });
            // CreateMapper builds the mapper from the finished configuration. Calling Configure
            // again replaces the stored mapper with a new one built from the same maps.
            Mapper = config.CreateMapper();
        }
    }
}
