namespace Minolor.UI.WPF.Common
{
    /// <summary>
    /// The dispatcher priority at which IWindowHost.RunOnDispatcherPriority runs an action.
    /// </summary>
    public enum ActionPriority
    {
        Normal,
        Background
    }
}
