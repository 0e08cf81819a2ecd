namespace Minolor.UI.WPF.Controls.Interfaces
{
    /// <summary>
    /// The kind of message a dialog of DialogPAC shows, which decides its icon.
    /// </summary>
    public enum DialogMessageType
    {
        Error
    }
}
