namespace Minolor.Common
{
    /// <summary>
    /// Starts at 1; zero is not a valid mode.
    /// </summary>
    public enum ChannelCreationMode
    {
        /// <summary>
        /// Creates New Channel Of This Type
        /// </summary>
        CreateNew = 1,

        /// <summary>
        ///     اگر چنین کانالی موجود باشد همان کانال را برمیگرداند در غیر این صورت ایجاد میکند
        /// </summary>
        CreateNewIfNotExists = 2
    }
}
