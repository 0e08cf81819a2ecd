/*
 * Names four kinds of shared content, numbered from 1, so zero matches no defined kind of share.
 */
namespace EvdaFen.Net.Enums
{
    public enum EvdaFenContentsShareType
    {
        /// <summary>
        /// Starts at 1.
        /// </summary>
        EVDAFEN_CONTENTS_SHARE_TYPE_APPLICATION_WINDOW = 1,
        EVDAFEN_CONTENTS_SHARE_TYPE_DESKTOP_WINDOW = 2,
        EVDAFEN_CONTENTS_SHARE_TYPE_REGULAR = 3,
        EVDAFEN_CONTENTS_SHARE_TYPE_DESKTOP_AUDIO = 4
    }
}
