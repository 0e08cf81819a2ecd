/*
 * Holds TimeSpan intervals for meeting, call-center and vendor-login timing, each read from an
 * attribute whose name is copied exactly into the indexer key. Every default is an hh:mm:ss string
 * that the configuration system converts to a TimeSpan, so a missing attribute never yields
 * TimeSpan.Zero.
 */
using System;
using System.Configuration;

namespace Minolor.Configuration
{
    public class TimerElement : ConfigurationElement
    {
        [ConfigurationProperty("meeting_refreshParticipantTime", DefaultValue = "00:01:00")]
        public TimeSpan Meeting_RefreshParticipantTime
        {
            get { return (TimeSpan)this["meeting_refreshParticipantTime"]; }
            set { this["meeting_refreshParticipantTime"] = value; }
        }

        /// <summary>
        /// The default is 50 seconds, shorter than the one-minute timers around it, and the
        /// attribute name in the file must match this key exactly, spelling included.
        /// </summary>
        [ConfigurationProperty("meeting_checkExpiertionTime", DefaultValue = "00:00:50")]
        public TimeSpan Meeting_CheckExpiertionTime
        {
            get { return (TimeSpan)this["meeting_checkExpiertionTime"]; }
            set { this["meeting_checkExpiertionTime"] = value; }
        }

        [ConfigurationProperty("meeting_userStatusInvite", DefaultValue = "00:01:00")]
        public TimeSpan Meeting_UserStatusInvite
        {
            get { return (TimeSpan)this["meeting_userStatusInvite"]; }
            set { this["meeting_userStatusInvite"] = value; }
        }

        [ConfigurationProperty("meeting_participantLoad", DefaultValue = "00:01:00")]
        public TimeSpan Meeting_ParticipantLoad
        {
            get { return (TimeSpan)this["meeting_participantLoad"]; }
            set { this["meeting_participantLoad"] = value; }
        }


        /// <summary>
        /// The default is 5 seconds, the shortest interval here.
        /// </summary>
        [ConfigurationProperty("callCenter_loadOperatorOnline", DefaultValue = "00:00:05")]
        public TimeSpan CallCenter_LoadOperatorOnline
        {
            get { return (TimeSpan)this["callCenter_loadOperatorOnline"]; }
            set { this["callCenter_loadOperatorOnline"] = value; }
        }

        [ConfigurationProperty("callCenter_nextCallTimer", DefaultValue = "00:01:00")]
        public TimeSpan CallCenter_NextCallTimer
        {
            get { return (TimeSpan)this["callCenter_nextCallTimer"]; }
            set { this["callCenter_nextCallTimer"] = value; }
        }

        /// <summary>
        /// The loginToVendor key has no prefix, unlike the meeting_ and callCenter_ keys, and it
        /// defaults to one minute.
        /// </summary>
        [ConfigurationProperty("loginToVendor", DefaultValue = "00:01:00")]
        public TimeSpan LoginToVendor
        {
            get { return (TimeSpan)this["loginToVendor"]; }
            set { this["loginToVendor"] = value; }
        }
    }
}
