/*
 * Picks the status icon for a group member in a WPF multi-binding. The first bound value is the
 * viewer's mobile number and the second is the member. When that number matches the member's own
 * number, a moderator icon is chosen by status; otherwise a user icon is chosen by status. Each
 * icon is looked up by key in the shared resource manager.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Minolor.Core.Resource;
using Minolor.VBS.DataContracts;

namespace Minolor.Module.OranizatinalMeeting.Converters
{
    public class UserStatusToImageConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the first two values are read, so extra bound values are ignored.
            if (values == null || values.Length < 2 || values[0] == null
                || !(values[1] is OrganizationalGroupMember))
            {
                return ResourceManager.Instance.FindResource("ImgUserOffline");
            }

            // Missing, null or unset values fall back above, so these lines see a viewer number
            // and a group member.
            var visitorMobileNumber = values[0].ToString();
            var member = (OrganizationalGroupMember)values[1];

            // This is an ordinal string comparison, and a null member number simply never matches.
            if (visitorMobileNumber.Equals(member.MobileNumber))
            {
                if (member.Status == MemberStatus.Connected)
                {
                    return ResourceManager.Instance.FindResource("Moderator");
                }

                if (member.Status == MemberStatus.Busy)
                {
                    return ResourceManager.Instance.FindResource("ModeratorBusy");
                }

                // Any status other than Connected or Busy gets the off icon.
                return ResourceManager.Instance.FindResource("ModeratorOff");
            }

            if (member.Status == MemberStatus.Connected)
            {
                return ResourceManager.Instance.FindResource("ImgUserOnline");
            }

            if (member.Status == MemberStatus.Busy)
            {
                return ResourceManager.Instance.FindResource("ImgUserbusy");
            }

            return ResourceManager.Instance.FindResource("ImgUserOffline");


        }
        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only; any attempt to write back through this converter
            // throws.
            throw new System.NotSupportedException();
        }

    }
}
