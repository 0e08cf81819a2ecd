using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Minolor.Core.Resource;
using Minolor.VBS.DataContracts;

namespace Minolor.Module.OranizatinalMeeting.Converters
{
    /// <summary>
    /// Picks a call icon resource from a member status and a speaker flag; the speaker flag takes
    /// priority over the status.
    /// </summary>
    public class DirectCallMultiConverter : IMultiValueConverter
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
                // No values gives the white icon, the same as a free member.
                if (values == null || !values.Any())
                    return ResourceManager.Instance.FindResource("CallWhiteIcon");

                // Expects values[0] as MemberStatus and values[1] as bool; a wrong type, an unset
                // value or fewer than two values throws and falls to the catch.
                MemberStatus status = (MemberStatus) values[0];
                bool isSpeaker = (bool) values[1];

                // A speaker always gets the green icon, whatever the status.
                if(isSpeaker)
                    return ResourceManager.Instance.FindResource("CallGreenIcon");

                if (status == MemberStatus.Free)
                    return ResourceManager.Instance.FindResource("CallWhiteIcon");

                if(status == MemberStatus.Offline)
                    return ResourceManager.Instance.FindResource("ImgcallOffLine");

                // Every status other than Free, including Offline, ends on the same offline icon.
                return ResourceManager.Instance.FindResource("ImgcallOffLine");
            }
            catch
            {  
               // Any conversion failure shows the white icon, with nothing logged.
               return ResourceManager.Instance.FindResource("CallWhiteIcon");
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
