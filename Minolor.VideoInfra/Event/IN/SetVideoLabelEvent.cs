namespace Minolor.VideoInfra.Event.IN
{
    /// <summary>
    /// Has no members, so no label text travels with it.
    /// </summary>
    public class SetVideoLabelEvent : VendorEventBase
    {
    }
}
