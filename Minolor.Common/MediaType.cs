/*
 * Media kinds numbered from 1, so the default value 0 matches no member.
 */
namespace Minolor.Common
{
    public enum MediaType
    {
        Audio = 1,
        Video = 2,
        Share = 3
    }
}
