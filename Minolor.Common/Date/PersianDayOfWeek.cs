/*
 * Each member takes its number from System.DayOfWeek, so a cast between the two enums keeps the
 * same day; the list starts at Saturday, which is 6.
 */
using System;

namespace Minolor.Common.Date
{
    public enum PersianDayOfWeek
    {
        شنبه = DayOfWeek.Saturday,
        یکشنبه = DayOfWeek.Sunday,
        دوشنبه = DayOfWeek.Monday,
        ﺳﻪشنبه = DayOfWeek.Tuesday,
        چهارشنبه = DayOfWeek.Wednesday,
        پنجشنبه = DayOfWeek.Thursday,
        جمعه = DayOfWeek.Friday
    }
}
