/*
 * Holds four unsigned figures for normal-priority traffic (a delay, a frame count, a dropped-frame
 * count and a packet count) as a bindable model keyed by a string. Each setter writes its value
 * and notifies only on a real change. Nothing links the counters: dropped frames, for example, are
 * not checked against total frames.
 */
using Minolor.Common.Data.Model;

namespace Minolor.UI.WPF.Common.Models
{
    public class ConferenceShaperInfoModel : ModelBase<string>
    {
        private uint _delayPriorytyNormal; //: تاخیر مربوط به بسته های داده با اولویت عادی
        /// <summary>
        /// Callers and bindings must use the "Prioryty" spelling in these property names exactly as
        /// written.
        /// </summary>
        public uint DelayPriorytyNormal
        {
            get { return _delayPriorytyNormal; }
            set
            {
                if (_delayPriorytyNormal == value)
                {
                    return;
                }
                _delayPriorytyNormal = value;
                RaisedPropertyChanged(() => this.DelayPriorytyNormal);
            }
        }

        private uint _numFramesPriorytyNormal; //: تعداد فریم های بسته های داده با اولویت عادی

        public uint NumFramesPriorytyNormal
        {
            get { return _numFramesPriorytyNormal; }
            set
            {
                if (_numFramesPriorytyNormal == value)
                {
                    return;
                }
                _numFramesPriorytyNormal = value;
                RaisedPropertyChanged(() => this.NumFramesPriorytyNormal);
            }

        }
        private uint _numDroppedPriorytyNormal; //: تعداد فریم های بسته های داده با اولویت عادی از دست رفته
        public uint NumDroppedPriorytyNormal
        {
            get { return _numDroppedPriorytyNormal; }
            set
            {
                if (_numDroppedPriorytyNormal == value)
                {
                    return;
                }
                _numDroppedPriorytyNormal = value;
                RaisedPropertyChanged(() => this.NumDroppedPriorytyNormal);
            }

        }
        /// <summary>
        /// Setting the same packet count again is ignored, so a view sees no update when
        /// consecutive samples are identical.
        /// </summary>
        private uint _numPacketsPriorytyNormal; //: تعداد بسته های داده با اولویت عادی
        public uint NumPacketsPriorytyNormal
        {
            get { return _numPacketsPriorytyNormal; }
            set
            {
                if (_numPacketsPriorytyNormal == value)
                {
                    return;
                }
                _numPacketsPriorytyNormal = value;
                RaisedPropertyChanged(() => this.NumPacketsPriorytyNormal);
            }

        }
    }
}
