/*
 * Does day arithmetic on year/month/day text in the Persian calendar, using one shared
 * PersianCalendar.
 */
using System;
using System.Globalization;

namespace Minolor.Common.Helpers
{
    public class DateTimeHelper
    {
        static PersianCalendar calendar = new PersianCalendar();

        public static string ConvertToPersian(DateTime date)
        {
           return string.Empty;
           
        }
        /// <summary>
        /// Parses the date, adds days to the DateTime and writes it back without zero padding.
        /// Example: "1402/01/05" plus 10 gives "1402/1/15".
        /// </summary>
        public static string AddDayToPersian(string persianDateString,double days)
        {
            DateTime dateResult = ConvertToDateTime(persianDateString);
            dateResult = dateResult.AddDays(days);
            return calendar.GetYear(dateResult) + "/" + calendar.GetMonth(dateResult)+"/" + calendar.GetDayOfMonth(dateResult);
        }

        /// <summary>
        /// Text without three numeric parts, or an invalid Persian date, throws here and is not
        /// caught.
        /// </summary>
        private static DateTime ConvertToDateTime(string persianDateString)
        {
                string[] dateParts = persianDateString.Split('/');
                int year = int.Parse(dateParts[0]);
                int month = int.Parse(dateParts[1]);
                int day = int.Parse(dateParts[2]);
                return calendar.ToDateTime(year, month, day, 0, 0, 0, 0);
        }
    }
}
