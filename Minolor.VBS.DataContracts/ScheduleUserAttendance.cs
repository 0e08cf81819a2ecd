/*
 * A user's attendance slot in a schedule: name, mobile number, schedule id, and start and end
 * times of day, on ModelBase<long?>. Setters skip RaisedPropertyChanged when the value is
 * unchanged, and DisplayName is computed from the names on each read.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class ScheduleUserAttendance : ModelBase<long?>
    {
        #region Fields (6) 

        /// <summary>
        /// TimeSpan fields default to zero, and no setter checks that EndTime comes after
        /// StartTime.
        /// </summary>
        private TimeSpan _endTime;
        private string _firstName;
        private string _lastName;
        private string _mobileNumber;
        private long? _scheduleId;
        private TimeSpan _startTime;

        #endregion Fields 

        #region Properties (7) 

        public TimeSpan EndTime
        {
            get { return _endTime; }
            set
            {
                // TimeSpan == compares ticks, so equal durations built in different ways count as
                // the same value.
                if (_endTime == value)
                    return;
                _endTime = value;
                RaisedPropertyChanged(() => EndTime);
            }
        }

        public string LastName
        {
            get { return _lastName; }
            set
            {
                if (_lastName == value)
                    return;
                _lastName = value;
                RaisedPropertyChanged(() => LastName);
            }
        }

        public long? ScheduleId
        {
            get { return _scheduleId; }
            set
            {
                // long? comparison treats null as distinct from every number, including 0.
                if (_scheduleId == value)
                    return;
                _scheduleId = value;
                RaisedPropertyChanged(() => ScheduleId);
            }
        }

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                if (_firstName == value)
                    return;
                _firstName = value;
                RaisedPropertyChanged(() => FirstName);
            }
        }

        public TimeSpan StartTime
        {
            get { return _startTime; }
            set
            {
                if (_startTime == value)
                    return;
                _startTime = value;
                RaisedPropertyChanged(() => StartTime);
            }
        }

        public string MobileNumber
        {
            get { return _mobileNumber; }
            set
            {
                if (_mobileNumber == value)
                    return;
                _mobileNumber = value;
                RaisedPropertyChanged(() => MobileNumber);
            }
        }

        public string DisplayName
        {
            // Calls Trim on both names, so both must be non-null or reading DisplayName throws
            // NullReferenceException; " A " and "B " give "A B".
            get { return FirstName.Trim() + " " + LastName.Trim(); }
        }

        #endregion Properties 
    }
}
