namespace Minolor.VideoInfra
{
    public enum CallState
    {
        /// <summary>
        /// These follow the order of the values, from 0 to 5. Persisted or marshalled values rely
        /// on that order.
        /// </summary>
        STATE_IDLE,
        STATE_RINGING,      // incoming call  
        STATE_CALLING,      // outgoing call 
        STATE_JOINING,      // Joining a conference  
        STATE_IN_CONFERENCE,    // conference  
        STATE_DISCONNECTING // dicconnection  
    }
}
