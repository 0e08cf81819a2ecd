using System;
using System.Globalization;

namespace Minolor.Common.Date
{
    /// <summary>
    /// A day of the Persian (solar hijri) calendar, written "yyyy/MM/dd" as in "1394/11/01". Two
    /// instances holding the same day are equal.
    /// </summary>
    [Serializable]
    public class PersianDate : IEquatable<PersianDate>
    {
        private static readonly PersianCalendar Calendar = new PersianCalendar();
        private readonly DateTime _date;

        public PersianDate(DateTime date)
        {
            _date = date.Date;
        }

        public static PersianDate Today
        {
            get { return new PersianDate(DateTime.Today); }
        }

        public int Year
        {
            get { return Calendar.GetYear(_date); }
        }

        public int Month
        {
            get { return Calendar.GetMonth(_date); }
        }

        public int Day
        {
            get { return Calendar.GetDayOfMonth(_date); }
        }

        /// <summary>
        /// Reads "year/month/day" with or without zero padding; anything else throws
        /// FormatException, and a day the calendar lacks throws ArgumentOutOfRangeException.
        /// </summary>
        public static PersianDate Parse(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            var parts = value.Trim().Split('/');
            if (parts.Length != 3)
            {
                throw new FormatException("A Persian date is written year/month/day: " + value);
            }
            return new PersianDate(Calendar.ToDateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]), 0, 0, 0, 0));
        }

        public DateTime ToDateTime()
        {
            return _date;
        }

        /// <summary>
        /// Day name, day, month name and year, for example "پنجشنبه 1 بهمن 1394".
        /// </summary>
        public string ToLongDateString()
        {
            return string.Format("{0} {1} {2} {3}", (PersianDayOfWeek)Calendar.GetDayOfWeek(_date), Day, (PersianMonth)Month, Year);
        }

        public override string ToString()
        {
            return string.Format("{0:0000}/{1:00}/{2:00}", Year, Month, Day);
        }

        public bool Equals(PersianDate other)
        {
            return !ReferenceEquals(other, null) && _date == other._date;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as PersianDate);
        }

        public override int GetHashCode()
        {
            return _date.GetHashCode();
        }

        public static bool operator ==(PersianDate left, PersianDate right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(PersianDate left, PersianDate right)
        {
            return !(left == right);
        }
    }
}
