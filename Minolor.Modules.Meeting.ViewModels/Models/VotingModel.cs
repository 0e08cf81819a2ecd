namespace Minolor.Modules.Meeting.Models
{
    using Minolor.Common.Collections;
    using Minolor.Common.Data.Model;

    /// <summary>
    /// Represents a voting model.
    /// </summary>
    public class VotingModel : ModelBase<int>
    {
        #region Private Member
        /// <summary>
        /// Represents the votes.
        /// </summary>
        private int _votes;

        /// <summary>
        /// Represents the publisher.
        /// </summary>
        private string _publisher;

        /// <summary>
        /// Represents the isTestVoting.
        /// </summary>
        private bool _isTestVoting;

        /// <summary>
        /// Represents the total participant.
        /// </summary>
        private int _totalParticipants;

        /// <summary>
        /// Represents the total answer.
        /// </summary>
        private int _totalanswer;

        /// <summary>
        /// Represents the vote main text.
        /// </summary>
        private string _votingMainText;

        /// <summary>
        /// Represents the answer of descriptive answer.
        /// </summary>
        private string _descriptiveAnswer;

        /// <summary>
        /// Represents the answer.
        /// </summary>
        private ObservableCollection<VoteAnswer> _answers;

        /// <summary>
        /// Represents the question.
        /// </summary>
        private ObservableCollection<VoteQuestion> _questions;
        #endregion Private Member

        #region Public Properties

        /// <summary>
        /// Gets or sets votes for voting model.
        /// </summary>
        /// <value>
        /// Number of votes.
        /// </value>
        public int Votes
        {
            get
            {
                return _votes;
            }

            set
            {
                // Only a changed count raises PropertyChanged; setting zero when the count is
                // already zero is silent.
                if (_votes == value)
                {
                    return;
                }

                _votes = value;
                RaisedPropertyChanged(() => Votes);
            }
        }

        /// <summary>
        /// Gets or sets publisher for voting model.
        /// </summary>
        /// <value>
        /// set voting publisher.
        /// </value>
        public string Publisher
        {
            get
            {
                return _publisher;
            }

            set
            {
                // Publisher is compared by string value, so a new instance with the same text does
                // not notify.
                if (_publisher == value)
                {
                    return;
                }

                _publisher = value;
                RaisedPropertyChanged(() => Publisher);
            }
        }

        /// <summary>
        /// Gets or sets isTestVoting for voting model.
        /// </summary>
        /// <value>
        /// can set voting test.
        /// </value>
        public bool IsTestVoting
        {
            get
            {
                return _isTestVoting;
            }

            set
            {
                // The early return keeps a repeated set of the same flag from re-triggering
                // anything bound to IsTestVoting.
                if (_isTestVoting == value)
                {
                    return;
                }

                _isTestVoting = value;
                RaisedPropertyChanged(() => IsTestVoting);
            }
        }
        
        /// <summary>
        /// Gets or sets totalParticipant for voting model.
        /// </summary>
        /// <value>
        /// total participant.
        /// </value>
        public int TotalParticipants
        {
            get
            {
                return _totalParticipants;
            }

            set
            {
                // TotalParticipants and TotalAnswer are set independently; nothing here keeps
                // TotalAnswer at or below TotalParticipants, nor ties either to Votes.
                if (_totalParticipants == value)
                {
                    return;
                }

                _totalParticipants = value;
                RaisedPropertyChanged(() => TotalParticipants);
            }
        }

        /// <summary>
        /// Gets or sets totalAnswer for voting model.
        /// </summary>
        /// <value>
        /// total answer.
        /// </value>
        public int TotalAnswer
        {
            get
            {
                return _totalanswer;
            }

            set
            {
                // No range check is made, so negative values are stored and notified like any
                // other change.
                if (_totalanswer == value)
                {
                    return;
                }

                _totalanswer = value;
                RaisedPropertyChanged(() => TotalAnswer);
            }
        }

        /// <summary>
        /// Gets or sets votingMainText for voting model.
        /// </summary>
        /// <value>
        /// set voting publisher main text.
        /// </value>
        public string VotingMainText
        {
            get
            {
                return _votingMainText;
            }

            set
            {
                // Comparison is ordinal string equality, so a change in letter case alone counts
                // as a change.
                if (_votingMainText == value)
                {
                    return;
                }

                _votingMainText = value;
                RaisedPropertyChanged(() => VotingMainText);
            }
        }

        /// <summary>
        /// Gets or sets descriptiveAnswer for voting model.
        /// </summary>
        /// <value>
        /// can add descriptive answer.
        /// </value>
        public string DescriptiveAnswer
        {
            get
            {
                return _descriptiveAnswer;
            }

            set
            {
                if (_descriptiveAnswer == value)
                {
                    return;
                }

                _descriptiveAnswer = value;
                RaisedPropertyChanged(() => DescriptiveAnswer);
            }
        }
           
        /// <summary>
        /// Gets or sets Answers for voting model.
        /// </summary>
        /// <value>
        /// set answer for voting model.
        /// </value>
        public ObservableCollection<VoteAnswer> Answers
        {
            get
            {
                return _answers;
            }

            set
            {
                // This compares references, not contents: assigning another collection with the
                // same items still notifies, while adding or removing items in the current one
                // raises no PropertyChanged here and relies on the collection's own change events.
                if (_answers == value)
                {
                    return;
                }

                // Replacing the collection leaves listeners attached to the old instance; bindings
                // re-read the new one only because of the notification below.
                _answers = value;
                RaisedPropertyChanged(() => Answers);
            }
        }

        /// <summary>
        /// Gets or sets Questions for voting model.
        /// </summary>
        /// <value>
        /// set voting question.
        /// </value>
        public ObservableCollection<VoteQuestion> Questions
        {
            get
            {
                return _questions;
            }

            set
            {
                // As with Answers, only swapping the collection instance is notified; item
                // changes, including IsSelected on a question, come through each item's own
                // events.
                if (_questions == value)
                {
                    return;
                }

                // Questions may be null until assigned, since no collection is created for it in
                // this class.
                _questions = value;
                RaisedPropertyChanged(() => Questions);
            }
        }
        #endregion Public Properties
    }
}
