namespace Minolor.Configuration
{
    /// <summary>
    /// Application directory type
    /// </summary>
    public enum DirectoryType
    {
        /// <summary>
        /// assembly directory
        /// </summary>
        Assembly,

        /// <summary>
        /// resource file directory (images, bookmarks...)
        /// </summary>
        Resource,
        
        /// <summary>
        /// other directories 
        /// </summary>
        Other
    }
}
