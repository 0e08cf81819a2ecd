namespace Minolor.Modules.Meeting.Models
{
    using Minolor.Common.Data.Model;

    /// <summary>
    /// Represents a vote answer model.
    /// </summary>
    public class VoteAnswer : ModelBase<int>
    {
        #region Private Member
        /// <summary>
        /// Represents the answer of vote.
        /// </summary>
        private string _answer;

        /// <summary>
        /// Represents the participant.
        /// </summary>
        private string _participant;

        #endregion Private Member

        #region Public Properties

        /// <summary>
        /// Gets or sets answer for vote answer.
        /// </summary>
        /// <value>
        /// result of vote.
        /// </value>
        public string Answer
        {
            get
            {
                return _answer;
            }

            set
            {
                // The equality check skips the notification when the value is unchanged, so
                // bindings are not refreshed and no loop forms between a two-way binding and this
                // setter.
                if (_answer == value)
                {
                    return;
                }

                _answer = value;
                // The lambda names the property for the notification; renaming Answer keeps the
                // event name in step with no string to update.
                RaisedPropertyChanged(() => Answer);
            }
        }

        /// <summary>
        /// Gets or sets participant for vote answer.
        /// </summary>
        /// <value>
        /// participant in vote.
        /// </value>
        public string Participant
        {
            get
            {
                return _participant;
            }

            set
            {
                // Strings compare by value here, so assigning an equal string raises no event;
                // null and an empty string count as different.
                if (_participant == value)
                {
                    return;
                }

                _participant = value;
                RaisedPropertyChanged(() => Participant);
            }
        }
        #endregion Public Properties
    }
}
