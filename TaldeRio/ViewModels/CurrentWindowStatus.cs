namespace TaldeRio.ViewModels
{
    /// <summary>
    /// The main window's state as the title bar shows it.
    /// </summary>
    public enum CurrentWindowStatus
    {
        Normal
    }
}
