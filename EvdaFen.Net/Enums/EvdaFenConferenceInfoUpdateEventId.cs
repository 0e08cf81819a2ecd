namespace EvdaFen.Net.Enums
{
    /// <summary>
    /// EvdaFenConferenceInfoUpdateEvent (DALMEVEL_CONFERENCE_INFO_UPDATE_RECORDING) is sent by the 
    /// conference server to all participants if the conference configuration indicates that this conference 
    /// may be recorded or captured, or if a change is made to the recording/webcasting state. This event 
    /// is important to all endpoints (DalmevelDesktop, DalmevelWeb Mobile, DalmevelRoom, DalmevelPortal, DalmevelGateway) 
    /// and optional to DalmevelPanorama because of these components’ integration with Dalmevel’s clouds. 
    /// Customer-run components such as EvdaFen should generally ignore this event. This event is 
    /// sent once at the beginning of the conference for each participant, and once on all changes to the 
    /// conference. The event includes an enum (DALMEVEL_CONFERENCE_INFO_UPDATE) giving the type of 
    /// change.
    /// </summary>
    public enum EvdaFenConferenceInfoUpdateEventID
    {
        /// <summary>
        /// Numbering starts at zero, so a zeroed value reads as WEBCASTING.
        /// </summary>
        EVDAFEN_CONFERENCE_INFO_UPDATE_WEBCASTING = 0,
        EVDAFEN_CONFERENCE_INFO_UPDATE_RECORDING = 1,
    }
}
