namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The buttons a message box view offers.
    /// </summary>
    public enum MessageBoxButton
    {
        OK,
        OkCancel,
        YesNo
    }
}
