/*
 * Holds a participant's receive statistics as observable integer properties on top of
 * ModelBase<Int32>. Every setter follows one pattern: it returns early when the new value equals
 * the stored one, otherwise it stores the value and passes a lambda naming the property to
 * RaisedPropertyChanged. ReceiveSize has no field of its own and is the product of ReceivedWidth
 * and ReceivedHeight, so both of those setters also report ReceiveSize. Participant ties the
 * statistics to a participant object and is compared by reference.
 */
using Minolor.Common.Data.Model;
using System;
using System.Linq.Expressions;


namespace Minolor.VideoInfra.Models
{
    /// <summary>
    /// Receive statistics of a participant
    /// </summary>
    public class ParticipantInfoModel : ModelBase<Int32>
    {
        #region Fields (15)

        /// <summary>
        /// Backing fields for the properties below; each is written only through its own setter in
        /// this class, and every int field starts at 0 until a setter assigns it.
        /// </summary>
        private int _bytesRcvd;
        private int _numFirsSent;
        private int _numNacksSent;
        private int _numDistinctNacksSent;
        private int _receivedFrameRate;
        private int _decodedFrameRate;
        private int _displayedFrameRate;
        private int _receivedPacketRate;
        private int _receivedBpsVideo;
        private int _receivedBpsAudio;
        private int _receivedWidth;
        private int _receivedHeight;
        private int _receivedBytesVideo;
        private int _receivedBytesAudio;
        /// <summary>
        /// Starts null; nothing in this class reads through it, so the statistics work without a
        /// participant attached.
        /// </summary>
        private Participant _participant;

        #endregion Fields

        #region Constructors (1)

        public ParticipantInfoModel()
            : base()
        {

        }

        #endregion Constructors

        #region Properties (16)

        /// <summary>
        /// BytesRcvd and the counters below share one pattern: a repeated reading such as 500 then
        /// 500 produces no second report, while 500 then 620 stores 620 and reports BytesRcvd.
        /// </summary>
        public int BytesRcvd
        {
            get { return _bytesRcvd; }
            set
            {
                if (_bytesRcvd == value)
                    return;

                _bytesRcvd = value;
                // The lambda refers to the property itself, so the name handed to
                // RaisedPropertyChanged is checked by the compiler and follows a rename.
                RaisedPropertyChanged(() => BytesRcvd);

            }
        }

        public int NumFirsSent
        {
            get { return _numFirsSent; }
            set
            {
                if (_numFirsSent == value)
                    return;

                _numFirsSent = value;
                RaisedPropertyChanged(() => NumFirsSent);

            }
        }

        public int NumNacksSent
        {
            get { return _numNacksSent; }
            set
            {
                if (_numNacksSent == value)
                    return;

                _numNacksSent = value;
                RaisedPropertyChanged(() => NumNacksSent);

            }
        }

        public int NumDistinctNacksSent
        {
            get { return _numDistinctNacksSent; }
            set
            {
                if (_numDistinctNacksSent == value)
                    return;

                _numDistinctNacksSent = value;
                RaisedPropertyChanged(() => NumDistinctNacksSent);

            }
        }

        public int ReceivedFrameRate
        {
            get { return _receivedFrameRate; }
            set
            {
                if (_receivedFrameRate == value)
                    return;

                _receivedFrameRate = value;
                RaisedPropertyChanged(() => ReceivedFrameRate);

            }
        }

        public int DecodedFrameRate
        {
            get { return _decodedFrameRate; }
            set
            {
                if (_decodedFrameRate == value)
                    return;

                _decodedFrameRate = value;
                RaisedPropertyChanged(() => DecodedFrameRate);

            }
        }

        public int DisplayedFrameRate
        {
            get { return _displayedFrameRate; }
            set
            {
                if (_displayedFrameRate == value)
                    return;

                _displayedFrameRate = value;
                RaisedPropertyChanged(() => DisplayedFrameRate);

            }
        }

        public int ReceivedPacketRate
        {
            get { return _receivedPacketRate; }
            set
            {
                if (_receivedPacketRate == value)
                    return;

                _receivedPacketRate = value;
                RaisedPropertyChanged(() => ReceivedPacketRate);

            }
        }

        public int ReceivedBpsVideo
        {
            get { return _receivedBpsVideo; }
            set
            {
                if (_receivedBpsVideo == value)
                    return;

                _receivedBpsVideo = value;
                RaisedPropertyChanged(() => ReceivedBpsVideo);

            }
        }

        public int ReceivedBpsAudio
        {
            get { return _receivedBpsAudio; }
            set
            {
                if (_receivedBpsAudio == value)
                    return;

                _receivedBpsAudio = value;
                RaisedPropertyChanged(() => ReceivedBpsAudio);

            }
        }

        public int ReceivedWidth
        {
            get { return _receivedWidth; }
            set
            {
                if (_receivedWidth == value)
                    return;

                _receivedWidth = value;
                RaisedPropertyChanged(() => ReceivedWidth);
                // ReceiveSize has no setter, so its change is reported here; without this line,
                // listeners of ReceiveSize would not learn that a width change altered it.
                RaisedPropertyChanged(() => ReceiveSize);

            }
        }

        public int ReceivedHeight
        {
            get { return _receivedHeight; }
            set
            {
                if (_receivedHeight == value)
                    return;

                _receivedHeight = value;
                RaisedPropertyChanged(() => ReceivedHeight);
                // Same reason as in ReceivedWidth: the height also feeds ReceiveSize.
                RaisedPropertyChanged(() => ReceiveSize);

            }
        }

        public int ReceivedBytesVideo
        {
            get { return _receivedBytesVideo; }
            set
            {
                if (_receivedBytesVideo == value)
                    return;

                _receivedBytesVideo = value;
                RaisedPropertyChanged(() => ReceivedBytesVideo);

            }
        }

        public int ReceivedBytesAudio
        {
            get { return _receivedBytesAudio; }
            set
            {
                if (_receivedBytesAudio == value)
                    return;

                _receivedBytesAudio = value;
                RaisedPropertyChanged(() => ReceivedBytesAudio);

            }
        }

        /// <summary>
        /// Computed on every read as width times height, for example 640 by 480 gives 307200; with
        /// either side 0 the result is 0.
        /// </summary>
        public int ReceiveSize
        {
            get { return ReceivedWidth * ReceivedHeight; }
        }

        public Participant Participant
        {
            get { return _participant; }
            set
            {
                // Casting both sides to object forces a reference comparison, so any == overload
                // on Participant is bypassed; assigning the same instance is skipped, while a
                // different instance always replaces the field and is reported.
                if ((object)_participant == (object)value)
                    return;

                _participant = value;
                RaisedPropertyChanged(() => this.Participant);
            }
        }
        #endregion Properties
    }
}
