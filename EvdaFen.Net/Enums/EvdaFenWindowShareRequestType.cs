/*
 * Window-share request kinds numbered 0 to 8 by position, so inserting or reordering members
 * changes every later value.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenWindowShareRequestType
    {
        LIST_SHARING_WINDOWS,
        CHANGE_SHARING_WINDOW,
        TOGGLE_SHARING_WINDOW,
        STOP_SHARING_WINDOW,
        UPDATE_DISPLAY_SHARING_WINDOW,
        ADD_SHARING_WINDOW,
        EVDAFEN_SHARE_REQ_REGISTER,
        EVDAFEN_SHARE_REQ_STOP,
        EVDAFEN_SHARE_REQ_FOREGROUND_NEXT
    }
}
