/*
 * Holds one participant's attendance record: a name and three TimeSpan marks for first entry,
 * latest entry and latest leave. Each setter returns early on an unchanged value and otherwise
 * calls RaisedPropertyChanged for its own property. Two read-only spans are derived from these
 * marks on every read.
 */
using System;
using Minolor.Common.Data.Model;

namespace Minolor.Modules.Meeting.Models
{
    public class ParticipantHistoryModel : ModelBase<long>
    {
        private string _name;
        private TimeSpan _lastLeaveTime;
        private TimeSpan _lastEnterTime;
        private TimeSpan _firstEnterTime;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name == value) return;
                _name = value;
                RaisedPropertyChanged(()=>Name);
            }
        }

        /// <summary>
        /// Full span from first entry to latest leave, e.g. 01:25 − 00:10 = 01:15. While
        /// LastLeaveTime is still TimeSpan.Zero the result is negative.
        /// </summary>
        public TimeSpan DurationTime
        {
            get { return LastLeaveTime-FirstEnterTime; }
        }
        public TimeSpan LastLeaveTime
        {
            get { return _lastLeaveTime; }
            set
            {
                if (_lastLeaveTime == value) return;
                _lastLeaveTime = value;
                RaisedPropertyChanged(()=>LastLeaveTime);
            }
        }

        public TimeSpan LastEnterTime
        {
            get { return _lastEnterTime; }
            set
            {
                if (_lastEnterTime == value) return;
                _lastEnterTime = value;
                RaisedPropertyChanged(()=>LastEnterTime);
            }
        }

        public TimeSpan FirstEnterTime
        {
            get { return _firstEnterTime; }
            set
            {
                if (_firstEnterTime == value) return;
                _firstEnterTime = value;
                RaisedPropertyChanged(()=>FirstEnterTime);
            }
        }

        /// <summary>
        /// Span of the latest stay only, e.g. entering again at 00:50 and leaving at 01:25 gives
        /// 00:35. No setter here raises a notification for either derived property.
        /// </summary>
        public TimeSpan PresentDurationTime
        {
            get { return LastLeaveTime-LastEnterTime; }
        }
    }
}
