/*
 * Room sizes keyed by seat count; small and large are aliases with the same values as SEAT5 and
 * SEAT10.
 */
namespace Minolor.VBS.DataContracts
{
    public enum RoomSeat
    {
        SEAT5 = 5,
        SEAT10 = 10,
        small = SEAT5,
        large = SEAT10
    }
}
