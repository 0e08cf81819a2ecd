/*
 * Empty event type with no fields; its type alone conveys the shutdown.
 */
namespace Minolor.VideoInfra.Event.OUT
{

    #region Top menu

    public class ApplicationShutdownEvent : VendorEventBase
    {
    }


    #endregion
}
