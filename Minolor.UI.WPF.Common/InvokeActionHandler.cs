namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The work that Dispatcher runs on the UI thread.
    /// </summary>
    public delegate void InvokeActionHandler();
}
