/*
 * Byte-sized true/false value passed to and returned from the native library.
 */
namespace EvdaFen.Net.Enums
{
    public enum DalmevelBool : byte
    {
        DALMEVEL_FALSE = 0,
        DALMEVEL_TRUE = 1
    }
}
