/*
 * Twelve members numbered 1 to 12; only the first is set explicitly.
 */
namespace Minolor.Common.Date
{
    public enum PersianMonth
    {
        فروردین=1,
        اردیبهشت,
        خرداد,
        تیر,
        مرداد,
        شهریور,
        مهر,
        آبان,
        آذر,
        دی,
        بهمن,
        اسفند
    }
}
