using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Minolor.Common;
using Minolor.Common.Loggers;

namespace Minolor.Module.OranizatinalMeeting.Converters
{
    /// <summary>
    /// MultiBinding converter that shows a room panel only when the first two bound values are both
    /// true; the panel collapses in every other case.
    /// </summary>
    public class BoolToHasRoomVisibilityConverter : IMultiValueConverter
    {
        #region Implementation of:
        //   System.Windows.Data.IMultiValueConverter
        //
        /// <summary>
        /// Converts source values to a value for the binding target. The data binding engine calls this method when it propagates the values from source bindings to the binding target.
        /// </summary>
        /// <returns>
        /// A converted value.If the method returns null, the valid null value is used.A return value of <see langword="null"/> 
        /// and  is the typical return value if the converter could not handle the provided values. In this case, WPF will consider 
        /// this round of transfer from the sources to the target as a failure and use the value of the 
        /// <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> property to transfer a value to the binding target instead. 
        /// If the value of the <see cref="P:System.Windows.Data.BindingBase.FallbackValue"/> property cannot be transformed, either, 
        /// the dependency property will still get updated to 
        /// <see cref="F:System.Windows.DependencyProperty.UnsetValue"/>.
        /// </returns>
        /// <param name="values">The array of values that the source bindings in the <see cref="T:System.Windows.Data.MultiBinding"/> produce. The value <see cref="F:System.Windows.DependencyProperty.UnsetValue"/> indicates that the source binding has no value to provide for conversion.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // An empty or missing value set hides the panel instead of throwing.
                if (values == null || !values.Any())
                    return Visibility.Collapsed;
                // A single value, or a non-bool such as DependencyProperty.UnsetValue while a
                // binding resolves, throws here and ends in the catch, which also collapses the
                // panel.
                if (!((bool)values[0]))
                    return Visibility.Collapsed;
                // Values after the second are never read.
                if (!((bool)values[1]))
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
            catch (Exception ex)
            {
                // Failures are logged with the exception text and stack trace, then swallowed so
                // the binding never sees an exception.
                Log.SetException(96204, "ORGANIZATIONAL_MEETING_CONVERTER_EXCEPTION_CODE", WhoisLog.UnspecifiedUse,
                    CategoryLog.Exception, (object) ex.Message, (object) ex.StackTrace);
                return Visibility.Collapsed;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; a TwoWay MultiBinding using this converter throws on write-back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
