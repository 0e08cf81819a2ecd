/*
 * Holds the state a window binds to: busy and error flags, title, error summary, and commands for
 * loading and for hiding, moving, minimizing and maximizing the window. Each setter returns early
 * when the value equals the current one and otherwise raises PropertyChanged through the lambda
 * overload in ViewModelBase, which reads the property name from the expression so it follows
 * renames. UIController.Initialized assigns LoadCommand and MoveWindowCommand; the hide, minimize
 * and maximize commands are not set there.
 */
using System.Windows.Controls;
using System.Windows.Input;
using Minolor.Common.Commands;

namespace Minolor.Core.ViewModel
{
    public class UIViewModel:ViewModelBase,IUIViewModel
    {
        #region Fileds

        private bool _isBusy;
        private string _title;
        private bool _hasError;
        private bool _showSummary;
        private string _errorSummary;
        private ICommand _loadCommand;
        private ICommand _hideWindowCommand;
        private ICommand _moveWindowCommand;
        private ICommand _minimizeWindowCommand;
        private ICommand _maximizeWindowCommand;
        #endregion
        #region Propertoes
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if(_isBusy==value)
                    return;
                _isBusy = value;
                // A new expression tree is built for each change; ViewModelBase takes the name
                // IsBusy from it.
                RaisedPropertyChanged(()=>IsBusy);
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                // String equality compares contents, so setting an equal text, or null again,
                // raises no notification.
                if(_title==value)
                    return;
                _title = value;
                RaisedPropertyChanged(()=>Title);

            }
        }

        public bool HasError
        {
            get { return _hasError; }
            set
            {
                // HasError is not tied to ErrorSummary or ShowSummary; each flag is set and
                // notified on its own.
                if(_hasError==value)
                    return;
                _hasError = value;
                RaisedPropertyChanged(()=>HasError);
            }
        }

        public bool ShowSummary
        {
            get { return _showSummary; }
            set
            {
                if(_showSummary==value)
                    return;
                _showSummary = value;
                RaisedPropertyChanged(()=>ShowSummary);
            }
        }

        public string ErrorSummary
        {
            get { return _errorSummary; }
            set
            {
                if(_errorSummary==value)
                    return;
                _errorSummary = value;
                RaisedPropertyChanged(()=>ErrorSummary);
            }
        }

        /// <summary>
        /// UIController.Initialized sets this to a command that calls the controller's LoadAction.
        /// </summary>
        public ICommand LoadCommand
        {
            get { return _loadCommand; }
            set
            {
                if(_loadCommand==value)
                    return;
                _loadCommand = value;
                RaisedPropertyChanged(()=>LoadCommand);

            }
        }

        /// <summary>
        /// Closing goes through CloseCommand in ViewModelBase; this command has no link to it in
        /// the controller.
        /// </summary>
        public ICommand HideWindowCommand
        {
            get { return _hideWindowCommand; }
            set
            {
                if (_hideWindowCommand == value)
                    return;
                _hideWindowCommand = value;
                RaisedPropertyChanged(()=>HideWindowCommand);

            }
        }

        /// <summary>
        /// UIController.Initialized sets this to a command that drags the Window passed as its
        /// parameter.
        /// </summary>
        public ICommand MoveWindowCommand
        {
            get { return _moveWindowCommand; }
            set
            {
                if(_moveWindowCommand==value)
                    return;
                _moveWindowCommand = value;
                RaisedPropertyChanged(()=>MoveWindowCommand);

            }
        }

        public ICommand MinimizeWindowCommand
        {
            get { return _minimizeWindowCommand; }
            set
            {
                if(_minimizeWindowCommand==value)
                    return;
                _minimizeWindowCommand = value;
                RaisedPropertyChanged(()=>MinimizeWindowCommand);

            }
        }

        public ICommand MaximizeWindowCommand
        {
            get { return _maximizeWindowCommand; }
            set
            {
                if(_maximizeWindowCommand==value)
                    return;
                _maximizeWindowCommand = value;
                RaisedPropertyChanged(()=>MaximizeWindowCommand);
            }
        }
        #endregion
    }
}
