namespace Minolor.UI.WPF.Controls.Interfaces
{
    /// <summary>
    /// The headers a dialog of DialogPAC can carry.
    /// </summary>
    public enum ucShootyban
    {
        HintHeaderText
    }
}
