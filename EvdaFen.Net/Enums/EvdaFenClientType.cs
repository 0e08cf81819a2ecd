namespace EvdaFen.Net.Enums
{
    public enum EvdaFenClientType
    {
        /// <summary>
        /// The single letters mirror the native names; values 0 to 10 are the known types and 11
        /// covers anything else.
        /// </summary>
        EVDAFEN_CLIENTTYPE_M = 0,         /* modern dalmevel room */
        EVDAFEN_CLIENTTYPE_V = 1,         /* dalmevel room */
        EVDAFEN_CLIENTTYPE_W = 2,         /* dalmevel desktop */
        EVDAFEN_CLIENTTYPE_R = 3,         /* express room */
        EVDAFEN_CLIENTTYPE_L = 4,         /* dalmevel lifesize */
        EVDAFEN_CLIENTTYPE_S = 5,         /* h323 endpoint */
        EVDAFEN_CLIENTTYPE_U = 6,         /* viewer/3rd party dalmevel router */
        EVDAFEN_CLIENTTYPE_T = 7,         /* tagw/liveio browser recorder */
        EVDAFEN_CLIENTTYPE_X = 8,         /* tagw/liveio 3rd partybrowser recorder */
        EVDAFEN_CLIENTTYPE_A = 9,         /* transcoder */
        EVDAFEN_CLIENTTYPE_I = 10, /* Ip video phone */
        EVDAFEN_CLIENTTYPE_UNKNOWN = 11,  /* something else */
    }
}
