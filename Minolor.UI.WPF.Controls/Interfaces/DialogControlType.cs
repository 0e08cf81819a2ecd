namespace Minolor.UI.WPF.Controls.Interfaces
{
    /// <summary>
    /// The buttons a dialog of DialogPAC offers.
    /// </summary>
    public enum DialogControlType
    {
        OK
    }
}
