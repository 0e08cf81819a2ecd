namespace Minolor.Modules.Meeting.Models
{
    using Minolor.Common.Data.Model;

    /// <summary>
    /// Represents a vote question model.
    /// </summary>
    public class VoteQuestion : ModelBase<int>
    {
        #region Private Properties

        /// <summary>
        /// Represents the answer.
        /// </summary>
        private string _answer;

        /// <summary>
        /// Represents the question.
        /// </summary>
        private string _question;

        /// <summary>
        /// Represents whether the question is selected.
        /// </summary>
        private bool _isSelected;
        #endregion Private Properties

        #region Public Properties

        /// <summary>
        /// Gets or sets answer for vote question.
        /// </summary>
        /// <value>
        /// answer for vote.
        /// </value>
        public string Answer
        {
            get
            {
                return _answer;
            }

            set
            {
                // Assigning the same text again raises no PropertyChanged, so listeners only react
                // to a real change of the answer.
                if (_answer == value)
                {
                    return;
                }

                _answer = value;
                RaisedPropertyChanged(() => Answer);
            }
        }

        /// <summary>
        /// Gets or sets is question selected.
        /// </summary>
        /// <value>
        /// is selected or not .
        /// </value>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }

            set
            {
                // Selection toggles from the view arrive here; an unchanged value returns early so
                // a repeated set does not notify twice.
                if (_isSelected == value)
                {
                    return;
                }

                // The field is stored before the event is raised, so handlers reading IsSelected
                // see the new value.
                _isSelected = value;
                RaisedPropertyChanged(() => IsSelected);
            }
        }
     
        /// <summary>
        /// Gets or sets question for vote question.
        /// </summary>
        /// <value>
        /// question for vote.
        /// </value>
        public string Question
        {
            get
            {
                return _question;
            }

            set
            {
                // Null and empty text are distinct values, so switching between them still
                // notifies.
                if (_question == value)
                {
                    return;
                }

                _question = value;
                RaisedPropertyChanged(() => Question);
            }
        }
        #endregion Public Properties
    }
}
