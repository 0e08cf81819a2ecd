namespace Minolor.Common
{
    /// <summary>
    /// Area a log entry belongs to; values are implicit 0 upward, so inserting a member shifts the
    /// later numbers.
    /// </summary>
    public enum CategoryLog
    {
        Dalmevel_In_Event,
        Dalmevel_Out_Event,
        Dalmevel_Request,
        Dalmevel_Portal_Web_Service,
        Rabbit_MQ,
        Database,
        Methods,
        Config_File,
        VBS_Web_Service,
        TCP_Port,
        CPU_Usage_Bandwidth,
        Exceptions,
        VbsMessage,
        Information,
        MessageActions
    }
}
