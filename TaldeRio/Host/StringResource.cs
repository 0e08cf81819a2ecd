using Minolor.Core.Resource;

namespace TaldeRio.Host
{
    /// <summary>
    /// One string resource of the current language, looked up by its key.
    /// </summary>
    public class StringResource
    {
        private readonly string _key;

        public StringResource(string key)
        {
            _key = key;
        }

        public string Value
        {
            get { return ResourceManager.Instance.FindStringResource(_key); }
        }
    }
}
