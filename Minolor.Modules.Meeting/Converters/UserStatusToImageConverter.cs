/*
 * Picks a status icon resource for a meeting participant in a multi-binding, reading only the
 * first bound value. Admins get a master icon that is either online or offline, other users get an
 * online, offline or busy icon, and null, empty or failing input falls back to the offline icon.
 * The reverse conversion is not supported, so the binding can only run from source to target.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Minolor.Common;
using Minolor.Common.Loggers;
using Minolor.Core.Resource;
using Minolor.VBS.DataContracts;


namespace Minolor.Modules.Meeting.Converters
{
    /// <summary>
    /// This class is used to convert the userstatus to image
    /// </summary>
    public class UserStatusToImageConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        /// <summary>
        /// Converter to convert service contract Meeting User to graphical Meeting User.
        /// Param1 UserMeetingSchedule
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or empty values array has no participant to read, so it shows the offline
            // icon.
            if (values == null || !values.Any())
                return ResourceManager.Instance.FindResource("ImgUserOffline");

            try
            {
                // A value of another type throws here, and a null value throws on the next line;
                // the catch below turns both into the offline icon.
                UserMeetingSchdule meetingUser = (UserMeetingSchdule)values[0];

                // The admin check runs before the status switch, so an admin whose status is
                // Urgent gets the master offline icon, not the busy icon.
                if (meetingUser.IsAdmin)
                {
                    if (meetingUser.UserStatus == MemberStatus.Online)
                        return ResourceManager.Instance.FindResource("ImgUserMasterOnline");
                    else
                        return ResourceManager.Instance.FindResource("ImgUserMasterOffline");
                }

                switch (meetingUser.UserStatus)
                {
                    case MemberStatus.Online:
                        return ResourceManager.Instance.FindResource("ImgUserOnline");
                    case MemberStatus.Offline:
                        return ResourceManager.Instance.FindResource("ImgUserOffline");
                    case MemberStatus.Urgent:
                        return ResourceManager.Instance.FindResource("ImgUserbusy");
                    // Any status not listed above shows as offline.
                    default:
                        return ResourceManager.Instance.FindResource("ImgUserOffline");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so the binding still gets an image.
                Log.SetException(96403, "MEETING_USER_STATUS_CONVERTER_EXCEPTION_CODE", WhoisLog.FrameWork,
                    CategoryLog.Exception, ex.Message, ex.StackTrace);

                return ResourceManager.Instance.FindResource("ImgUserOffline");
            }
        }

        /// <summary>
        /// Throws every time, so this converter cannot write an image back to the participant.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

    }

}
