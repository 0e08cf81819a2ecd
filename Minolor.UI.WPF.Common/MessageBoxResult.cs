namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The button the user picked in a message box view.
    /// </summary>
    public enum MessageBoxResult
    {
        OK,
        Yes,
        No,
        Cancel
    }
}
