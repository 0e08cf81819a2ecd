/*
 * Holds rate shaper statistics as sixteen observable uint counters on ModelBase<Int32>. The
 * counters cover delay, frames, packets and dropped items for App and Video, each at Normal and
 * Retransmit priority. There is no logic beyond storage: each setter returns early when the value
 * is unchanged, otherwise it stores the value and passes a lambda naming the property to
 * RaisedPropertyChanged. A caller that refreshes every counter from a new reading therefore causes
 * a report only for the counters that moved.
 */
using System;

using Minolor.Common.Data.Model;
using System.Linq.Expressions;

namespace Minolor.VideoInfra.Models
{
    /// <summary>
    /// Rate shaper statistics
    /// </summary>
    public class RateShaperInfoModel : ModelBase<Int32>
    {
        #region Fields (16)

        /// <summary>
        /// Laid out as a grid of four kinds (delay, frames, packets and dropped) across App and
        /// Video and across Normal and Retransmit, giving 4 × 2 × 2 = 16 fields, each behind
        /// exactly one property.
        /// </summary>
        private uint _delayAppPriorityNormal;
        /// <summary>
        /// Video fields are spelled Prioryty for Normal and Prioruty for Retransmit; the property
        /// names carry the same spellings, so anything binding by name must use them as written.
        /// </summary>
        private uint _delayVideoPriorytyNormal;
        private uint _delayAppPriorityRetransmit;
        private uint _numFramesAppPriorityNormal;
        private uint _numDroppedAppPriorityNormal;
        private uint _numPacketsAppPriorityNormal;
        private uint _numFramesVideoPriorytyNormal;
        private uint _delayVideoPriorutyRetransmit;
        private uint _numPacketsVideoPriorytyNormal;
        private uint _numDroppedVideoPriorytyNormal;
        private uint _numFramesAppPriorityRetransmit;
        private uint _numPacketsAppPriorityRetransmit;
        private uint _numDroppedAppPriorityRetransmit;
        private uint _numFramesVideoPriorutyRetransmit;
        private uint _numPacketsVideoPriorutyRetransmit;
        private uint _numDroppedVideoPriorutyRetransmit;

        #endregion Fields

        #region Properties (16)

        /// <summary>
        /// With 12 stored, setting 12 returns at once and reports nothing; setting 13 stores 13 and
        /// reports DelayAppPriorityNormal.
        /// </summary>
        public uint DelayAppPriorityNormal
        {
            get { return _delayAppPriorityNormal; }
            set
            {
                if (_delayAppPriorityNormal == value)
                    return;

                _delayAppPriorityNormal = value;
                // The lambda names the property, not a string, so the compiler checks the reported
                // name and a rename of the property carries through.
                RaisedPropertyChanged(() => DelayAppPriorityNormal);
            }
        }

        public uint DelayVideoPriorytyNormal
        {
            get { return _delayVideoPriorytyNormal; }
            set
            {
                if (_delayVideoPriorytyNormal == value)
                    return;

                _delayVideoPriorytyNormal = value;
                RaisedPropertyChanged(() => DelayVideoPriorytyNormal);
            }
        }

        public uint NumFramesAppPriorityNormal
        {
            get { return _numFramesAppPriorityNormal; }
            set
            {
                if (_numFramesAppPriorityNormal == value)
                    return;

                _numFramesAppPriorityNormal = value;
                RaisedPropertyChanged(() => NumFramesAppPriorityNormal);
            }
        }

        public uint DelayAppPriorityRetransmit
        {
            get { return _delayAppPriorityRetransmit; }
            set
            {
                if (_delayAppPriorityRetransmit == value)
                    return;

                _delayAppPriorityRetransmit = value;
                RaisedPropertyChanged(() => DelayAppPriorityRetransmit);
            }
        }

        /// <summary>
        /// All counters are uint, so they hold 0 to 4294967295 and start at 0; no relation between
        /// the dropped, packet and frame counts is checked, and each value is stored as given.
        /// </summary>
        public uint NumDroppedAppPriorityNormal
        {
            get { return _numDroppedAppPriorityNormal; }
            set
            {
                if (_numDroppedAppPriorityNormal == value)
                    return;

                _numDroppedAppPriorityNormal = value;
                RaisedPropertyChanged(() => NumDroppedAppPriorityNormal);
            }
        }

        public uint NumPacketsAppPriorityNormal
        {
            get { return _numPacketsAppPriorityNormal; }
            set
            {
                if (_numPacketsAppPriorityNormal == value)
                    return;

                _numPacketsAppPriorityNormal = value;
                RaisedPropertyChanged(() => NumPacketsAppPriorityNormal);
            }
        }

        public uint NumFramesVideoPriorytyNormal
        {
            get { return _numFramesVideoPriorytyNormal; }
            set
            {
                if (_numFramesVideoPriorytyNormal == value)
                    return;

                _numFramesVideoPriorytyNormal = value;
                RaisedPropertyChanged(() => NumFramesVideoPriorytyNormal);
            }
        }

        /// <summary>
        /// First of the Video Retransmit group, whose names use the Prioruty spelling; a binding
        /// written with Prioryty here would find no such property.
        /// </summary>
        public uint DelayVideoPriorutyRetransmit
        {
            get { return _delayVideoPriorutyRetransmit; }
            set
            {
                if (_delayVideoPriorutyRetransmit == value)
                    return;

                _delayVideoPriorutyRetransmit = value;
                RaisedPropertyChanged(() => DelayVideoPriorutyRetransmit);
            }
        }

        public uint NumPacketsVideoPriorytyNormal
        {
            get { return _numPacketsVideoPriorytyNormal; }
            set
            {
                if (_numPacketsVideoPriorytyNormal == value)
                    return;

                _numPacketsVideoPriorytyNormal = value;
                RaisedPropertyChanged(() => NumPacketsVideoPriorytyNormal);
            }
        }

        public uint NumDroppedVideoPriorytyNormal
        {
            get { return _numDroppedVideoPriorytyNormal; }
            set
            {
                if (_numDroppedVideoPriorytyNormal == value)
                    return;

                _numDroppedVideoPriorytyNormal = value;
                RaisedPropertyChanged(() => NumDroppedVideoPriorytyNormal);
            }
        }

        /// <summary>
        /// The App Retransmit counters use the Priority spelling, like the App Normal ones.
        /// </summary>
        public uint NumFramesAppPriorityRetransmit
        {
            get { return _numFramesAppPriorityRetransmit; }
            set
            {
                if (_numFramesAppPriorityRetransmit == value)
                    return;

                _numFramesAppPriorityRetransmit = value;
                RaisedPropertyChanged(() => NumFramesAppPriorityRetransmit);
            }
        }

        public uint NumPacketsAppPriorityRetransmit
        {
            get { return _numPacketsAppPriorityRetransmit; }
            set
            {
                if (_numPacketsAppPriorityRetransmit == value)
                    return;

                _numPacketsAppPriorityRetransmit = value;
                RaisedPropertyChanged(() => NumPacketsAppPriorityRetransmit);
            }
        }

        public uint NumDroppedAppPriorityRetransmit
        {
            get { return _numDroppedAppPriorityRetransmit; }
            set
            {
                if (_numDroppedAppPriorityRetransmit == value)
                    return;

                _numDroppedAppPriorityRetransmit = value;
                RaisedPropertyChanged(() => NumDroppedAppPriorityRetransmit);
            }
        }

        public uint NumFramesVideoPriorutyRetransmit
        {
            get { return _numFramesVideoPriorutyRetransmit; }
            set
            {
                if (_numFramesVideoPriorutyRetransmit == value)
                    return;

                _numFramesVideoPriorutyRetransmit = value;
                RaisedPropertyChanged(() => NumFramesVideoPriorutyRetransmit);
            }
        }

        /// <summary>
        /// Property order differs from field order here and elsewhere; order has no effect on
        /// behaviour, since each property reads and writes only its own field.
        /// </summary>
        public uint NumDroppedVideoPriorutyRetransmit
        {
            get { return _numDroppedVideoPriorutyRetransmit; }
            set
            {
                if (_numDroppedVideoPriorutyRetransmit == value)
                    return;

                _numDroppedVideoPriorutyRetransmit = value;
                RaisedPropertyChanged(() => NumDroppedVideoPriorutyRetransmit);
            }
        }

        public uint NumPacketsVideoPriorutyRetransmit
        {
            get { return _numPacketsVideoPriorutyRetransmit; }
            set
            {
                if (_numPacketsVideoPriorutyRetransmit == value)
                    return;

                _numPacketsVideoPriorutyRetransmit = value;
                // The class defines no reset, so clearing all counters means setting each property
                // to 0, which reports each one that was not already 0.
                RaisedPropertyChanged(() => NumPacketsVideoPriorutyRetransmit);
            }
        }

        #endregion Properties
    }
}
