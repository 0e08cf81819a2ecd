namespace EvdaFen.Net.Enums
{
    /*
     * Enumerations that the structures carry. Only the members the wrapper names are written here;
     * the others are field types whose values come from the native client as plain numbers.
     */

    public enum EvdaFenError
    {
    }

    /// <summary>
    /// Cast straight to Minolor.VideoInfra.ProxyType, so the order follows that enum.
    /// </summary>
    public enum EvdaFenProxyType
    {
        EVDAFEN_PROXY_TYPE_NONE,
        EVDAFEN_PROXY_TYPE_PROXY,
        EVDAFEN_PROXY_TYPE_REVERSE
    }

    public enum EvdaFenPortalServiceEntityType
    {
        EVDAFEN_PORTAL_SERVICE_ENTITY_TYPE_ENTITY,
        EVDAFEN_PORTAL_SERVICE_ENTITY_TYPE_GATEWAY
    }

    public enum EvdaFenPortalServiceTypeRequest
    {
        EVDAFEN_PORTAL_SERVICE_TYPE_DIRECT_CALL = 1,
        EVDAFEN_PORTAL_SERVICE_TYPE_ADD_TO_SCHEDULE_AND_JOIN = 2
    }

    public enum EvdaFenPortalServiceSearchBy
    {
    }

    public enum EvdaFenPortalServiceSortOrder
    {
    }

    public enum EvdaFenPortalFeatureNames
    {
    }

    public enum EvdaFenRoomStatus
    {
    }

    public enum EvdaFenRoomLinkState
    {
    }

    public enum EvdaFenPrecallDeviceTestAction
    {
    }

    public enum EvdaFenPrecallDeviceTestResult
    {
    }

    /// <summary>
    /// Parsed by name from Minolor.VideoInfra.LayoutPreviewMode with this prefix, so the suffixes
    /// and numbers follow that enum.
    /// </summary>
    public enum EvdaFenPreviewMode
    {
        EVDAFEN_PREVIEW_MODE_NONE = 0,
        EVDAFEN_PREVIEW_MODE_PIP = 1,
        EVDAFEN_PREVIEW_MODE_DOCK = 2,
        EVDAFEN_PREVIEW_MODE_OTHER = 4
    }

    public enum EvdaFenRendererIcon
    {
        EVDAFEN_RENDERER_ICON_WEBCAST_ON,
        EVDAFEN_RENDERER_ICON_RECORDING_ON
    }

    public enum EvdaFenTelephoneCallState
    {
    }

    public enum EvdaFenSoapResultCode
    {
    }

    public enum EvdaFenSoapFault
    {
    }

    public enum EvdaFenSignInEnum
    {
    }

    public enum EvdaFenSignedOutCause
    {
    }

    public enum EvdaFenTouchState
    {
    }

    /// <summary>
    /// Turned into Minolor.VideoInfra.SessionDisplayContext by name without the prefix, or by
    /// number, so both follow that enum.
    /// </summary>
    public enum EvdaFenSessionDisplayContext
    {
        EVDAFEN_SESSION_DISPLAY_CONTEXT_CONF,
        EVDAFEN_SESSION_DISPLAY_CONTEXT_OUT_CALL,
        EVDAFEN_SESSION_DISPLAY_CONTEXT_IN_CALL,
        EVDAFEN_SESSION_DISPLAY_CONTEXT_IDLE
    }

    public enum EvdaFenRenderingMode
    {
    }

    /// <summary>
    /// Parsed by name from Minolor.VideoInfra.ResizingMethod with this prefix.
    /// </summary>
    public enum EvdaFenResizingMethod
    {
        EVDAFEN_RESIZING_METHOD_HORIZONTAL,
        EVDAFEN_RESIZING_METHOD_VERTICAL,
        EVDAFEN_RESIZING_METHOD_DIAGONAL
    }
}
