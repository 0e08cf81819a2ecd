/*
 * Three states, Silent 0, Waiting 1 and Talking 2; Silent is the default.
 */
namespace Minolor.Common
{
    public enum HandStatus
    {
        Silent = 0,

        Waiting = 1,

        Talking = 2
    }
}
