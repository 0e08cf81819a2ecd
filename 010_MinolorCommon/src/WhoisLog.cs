namespace Minolor.Common
{
    /// <summary>
    /// Intended reader of a log entry.
    /// </summary>
    public enum WhoisLog
    {
        developer,
        Support
    }
}
