using System;
using System.Globalization;
using System.Windows.Data;
using Minolor.VBS.DataContracts;

namespace Minolor.Module.OranizatinalMeeting.Converters
{
    /// <summary>
    /// Two-way converter between a RoomSeat size and its seat count text: small is "5", any other
    /// value is "10".
    /// </summary>
    public class RoomSeatToTextConverter : IValueConverter
    {
        #region Implementation of:
        //   System.Windows.Data.IValueConverter
        //
        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null shows a fixed text in place of a number.
            if (value == null)
                return "نامعتبر";
            var roomSeat = (RoomSeat) value;
            // Every non-small value, not only large, displays as "10".
            return roomSeat == RoomSeat.small ? "5" : "10";
        }

        /// <summary>
        /// Converts a value. 
        /// </summary>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var roomSeatStr = (String) value;
            // A null string maps back to small; the cast above accepts null, but a non-string
            // value throws.
            if (value == null)
                return RoomSeat.small;
            // Only the exact text "5" gives small; any other text, such as "10", " 5" or "abc",
            // gives large.
            return roomSeatStr.Equals("5") ? RoomSeat.small : RoomSeat.large;
        }

        #endregion
    }
}
