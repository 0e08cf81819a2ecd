namespace Minolor.UI.WPF.Common.Resources
{
    /// <summary>
    /// What a SharedResourceDictionary holds, so that WPFResourceHelper can find and replace the
    /// language, theme and image dictionaries by kind.
    /// </summary>
    public enum ResourceType
    {
        Language,
        Theme,
        Image
    }
}
