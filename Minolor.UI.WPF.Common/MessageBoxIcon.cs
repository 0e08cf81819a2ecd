namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The icon a message box view shows.
    /// </summary>
    public enum MessageBoxIcon
    {
        None,
        Information,
        Question
    }
}
