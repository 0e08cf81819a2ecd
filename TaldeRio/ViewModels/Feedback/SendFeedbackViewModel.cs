/*
 * Holds the state of a feedback form: the FeedbackModel being edited, a send command, and one
 * error text each for name, email, phone number and description. Each setter skips an equal value;
 * otherwise it stores the value and notifies through a lambda naming the property. Nothing here
 * fills in the error texts or runs the command; this class only stores and announces them. The
 * Dependency attribute pairs ISendFeedbackViewModel with this class.
 */
using System.Windows.Input;
using Minolor.Common.ServiceLocators;
using Minolor.Core.ViewModel;
using Minolor.UI.WPF.Common.Models;
using Minolor.UI.WPF.Common.ViewModels;

namespace TaldeRio.ViewModels.Feedback

{
    [Dependency(typeof(ISendFeedbackViewModel), typeof(SendFeedbackViewModel), true)]
    public class SendFeedbackViewModel : UIViewModel, ISendFeedbackViewModel
    {
        #region Private Members

        private FeedbackModel _feedbackModel;
        private ICommand _sendFeedbackCommand;
        private string _reportNameErrorMessage;
        private string _reportEmailErrorMessage;
        private string _reportPhoneNumberErrorMessage;
        private string _reportDescriptionErrorMessage;

        #endregion

        #region Public Properties
        public FeedbackModel FeedbackModel
        {
            get { return _feedbackModel; }
            set
            {
                // This is a reference test, so only a swap to another instance notifies. Edits to
                // the current model's own fields do not pass through here.
                if (_feedbackModel == value)
                    return;
                _feedbackModel = value;
                RaisedPropertyChanged(()=>FeedbackModel);

            }
        }

        public ICommand SendFeedbackCommand
        {
            get { return _sendFeedbackCommand; }
            set
            {
                // Assigning the same command instance again returns without notifying; a null
                // command is stored like any other value.
                if (_sendFeedbackCommand == value)
                    return;
                _sendFeedbackCommand = value;
                RaisedPropertyChanged(()=>SendFeedbackCommand);
            }
        }

        public string ReportNameErrorMessage
        {
            get { return _reportNameErrorMessage; }
            set
            {
                // Going from null to an empty string counts as a change and notifies. Clearing an
                // error with "" therefore differs from clearing it with null.
                if (_reportNameErrorMessage == value) return;
                _reportNameErrorMessage = value;
                RaisedPropertyChanged(() => ReportNameErrorMessage);
            }
        }

        public string ReportEmailErrorMessage
        {
            get { return _reportEmailErrorMessage; }

            set
            {
                // Same rule as the name error: an equal text is skipped and a different one, even
                // empty, is announced.
                if (_reportEmailErrorMessage == value) return;
                _reportEmailErrorMessage = value;
                RaisedPropertyChanged(() => ReportEmailErrorMessage);
            }
        }

        public string ReportPhoneNumberErrorMessage
        {
            get { return _reportPhoneNumberErrorMessage; }
            set
            {
                if (_reportPhoneNumberErrorMessage == value) return;
                _reportPhoneNumberErrorMessage = value;
                RaisedPropertyChanged(() => ReportPhoneNumberErrorMessage);
            }
        }

        public string ReportDescriptionErrorMessage
        {
            get { return _reportDescriptionErrorMessage; }
            set
            {
                if (_reportDescriptionErrorMessage == value) return;
                _reportDescriptionErrorMessage = value;
                RaisedPropertyChanged(()=>ReportDescriptionErrorMessage);
            }
        }
        #endregion
    }
}
