/*
 * Declares the call, conference and in-call messaging events. Most are empty types told apart by
 * class alone. The rest fix their data in constructors and expose it through properties with
 * private setters. The exceptions are GroupMessageEvent.Sender and the two StateChart properties,
 * which stay publicly settable.
 */
namespace Minolor.VideoInfra.Event.OUT
{
    public class CallingEvent : VendorEventBase
    {
        /// <summary>
        /// caption is stored exactly as passed; null is accepted and kept, and there is no later
        /// way to change it from outside.
        /// </summary>
        public CallingEvent(string caption)
        {
            this.caption = caption;
        }

        public string caption { get; private set; }

        /// <summary>
        /// The call's state chart, when the raiser hands one on.
        /// </summary>
        public object StateChart { get; set; }
    }

    public class CallingProgressEvent : VendorEventBase
    {
    }

    public class DirectCallingEvent : VendorEventBase
    {
    }

    public class EndCallingEvent : VendorEventBase
    {

    }


    public class IncomingCallEvent : VendorEventBase
    {
        /// <summary>
        /// Caller and IsAutoAnswer are fixed here. StateChart is left null and can only be supplied
        /// afterwards through its public setter.
        /// </summary>
        public IncomingCallEvent(string caller, bool isAutoAnswer)
        {
            Caller = caller;
            IsAutoAnswer = isAutoAnswer;
        }

        public string Caller { get; private set; }

        public bool IsAutoAnswer { get; private set; }

        public object StateChart { get; set; }
    }

    public class IncomingCallEndEvent : VendorEventBase
    {
    }

    public class JoiningEvent : VendorEventBase
    {
    }

    public class JoinProgressEvent : VendorEventBase
    {
    }


    public class PhoneRingingEvent : VendorEventBase
    {

    }

    

    public class PhoneRingingProgressEvent : VendorEventBase
    {
    }

    public class PhoneEndRingingEvent : VendorEventBase
    {
    }

    public class RetryingEvent : VendorEventBase
    {
    }

    public class RetryProgressEvent : VendorEventBase
    {
    }

    public class ConferenceActiveEvent : VendorEventBase
    {
    }

    public class ConferenceEndEvent : VendorEventBase
    {
    }

    public class SubscribingEvent : VendorEventBase
    {
    }

  

    #region ActiveCall

    public class ParticipantsChangedEvent : VendorEventBase
    {
        /// <summary>
        /// HasAny is taken as given, not computed from participants. A caller can therefore pass
        /// true with an empty sequence, or false with a non-empty one.
        /// </summary>
        public ParticipantsChangedEvent(bool hasAny, System.Collections.Generic.IEnumerable<Models.Participant> participants)
        {
            HasAny = hasAny;
            // Keeps the sequence reference it is given. If that is a live collection or a lazy
            // query, later readers see its current contents, not a snapshot.
            Participants = participants;
        }

        public bool HasAny { get; private set; }

        public System.Collections.Generic.IEnumerable<global::Minolor.VideoInfra.Models.Participant> Participants { get; private set; }
    }

    public class GroupMessageEvent : VendorEventBase
    {
        /// <summary>
        /// Parameters arrive as sender, displayName, message but are assigned in another order;
        /// this has no effect, since each goes to its own property.
        /// </summary>
        public GroupMessageEvent(string sender, string displayName, string message)
        {
            Sender       = sender;
            Message      = message;
            DisplayName = displayName;
        }
        /// <summary>
        /// Sender alone has a public setter, so a handler can replace it after construction while
        /// Message and DisplayName stay fixed.
        /// </summary>
        public string Sender { get; set; }
        public string Message { get; private set; }
        public string DisplayName { get; private set; }
    }

    public class PrivateMessageEvent : VendorEventBase
    {
        /// <summary>
        /// Same shape as GroupMessageEvent, but every property is read-only outside the class.
        /// </summary>
        public PrivateMessageEvent(string sender, string displayName, string message)
        {
            Sender      = sender;
            Message     = message;
            DisplayName = displayName;
        }

        public string Sender { get; private set; }
        public string Message { get; private set; }
        public string DisplayName { get; private set; }
    }

    public class GuestLinkEvent : VendorEventBase
    {
    }
    #endregion
}
