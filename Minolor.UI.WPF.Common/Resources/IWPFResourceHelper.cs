namespace Minolor.UI.WPF.Common.Resources
{
    /// <summary>
    /// The resource helper as the WPF application uses it: switching the language and the theme.
    /// </summary>
    public interface IWPFResourceHelper
    {
        void ChangeLanguage(string name);

        void SetApplicationTheme(string name);
    }
}
