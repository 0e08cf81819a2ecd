/*
 * Account and presence data for one portal entity, laid out field by field in declaration order
 * for native marshaling. Each string is an inline fixed-size buffer whose last slot holds the
 * terminating null, so the usable length is one less than SizeConst; longer strings are cut to
 * fit. Status, mode and permission fields follow the strings as enum values, so adding, removing
 * or reordering a field changes every offset after it.
 */
using System.Runtime.InteropServices;

namespace EvdaFen.Net.Structures
{
    public struct EvdaFenAccountData
    {
        /// <summary>
        /// Holds up to 128 characters, because one of the 129 slots is the terminator;
        /// participantID and ownerID work the same way.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]  
        public string entityID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]  
        public string participantID;
        public Enums.EvdaFenPortalServiceEntityType entityType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 129)]  
        public string ownerID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]  
        public string displayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)] 
        public string extension;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string emailAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)] 
        public string tenant;
        /// <summary>
        /// Only 5 characters fit, because the sixth slot is the terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)] 
        public string language;
        public Enums.EvdaFenMemberStatus memberStatus;
        public Enums.EvdaFenMemberMode memberMode;
        public Enums.DalmevelBool canCallDirect;
        public Enums.DalmevelBool canJoinMeeting;
        public Enums.EvdaFenRoomStatus roomStatus;
        public EvdaFenRoomMode roomMode;
        public Enums.DalmevelBool canControl;
        public Enums.DalmevelBool isInMyContacts;
        public Enums.DalmevelBool audio;
        public Enums.DalmevelBool video;
        public Enums.DalmevelBool appShare;
    } 
}
