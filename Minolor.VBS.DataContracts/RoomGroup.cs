/*
 * Room count and seats per room, both nullable, on ModelBase<long?>, with the same equal-value
 * guard before RaisedPropertyChanged.
 */
using Minolor.Common.Data.Model;

namespace Minolor.VBS.DataContracts
{
    public class RoomGroup : ModelBase<long?>
    {
        #region Fields (2) 

        private int? _countRoom;
        private int? _seatOfRoom;

        #endregion Fields 

        #region Properties (2) 

        public int? CountRoom
        {
            get { return _countRoom; }
            set
            {
                // Lifted int? comparison: going from null to 0 counts as a change, while null to
                // null does not.
                if (_countRoom == value)
                    return;
                _countRoom = value;
                RaisedPropertyChanged(() => CountRoom);
            }
        }

        public int? SeatOfRoom
        {
            get { return _seatOfRoom; }
            set
            {
                if (_seatOfRoom == value)
                    return;
                _seatOfRoom = value;
                RaisedPropertyChanged(() => SeatOfRoom);
            }
        }

        #endregion Properties 
    }
}
