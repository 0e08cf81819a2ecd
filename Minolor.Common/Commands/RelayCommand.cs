/*
 * ICommand implementations that forward Execute and CanExecute to delegates given at construction;
 * the non-generic class is the generic one with an object parameter.
 */
using System;
using System.Windows.Input;

namespace Minolor.Common.Commands
{
    /// <summary>
    /// Command that runs the given action; without a can-execute function it can always execute.
    /// WPF re-queries CanExecute through CommandManager.RequerySuggested.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action<object> execute)
            : base(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute)
            : base(execute, canExecute)
        {
        }
    }

    /// <summary>
    /// Command whose parameter is cast to T.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        /// execute is required; a null canExecute means the command can always execute.
        /// </summary>
        public RelayCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Handlers are added to CommandManager.RequerySuggested, so WPF, not this class, decides
        /// when CanExecute is asked again.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null parameter becomes default(T), for example 0 when T is int; a parameter of
            // another type throws InvalidCastException.
            return _canExecute == null || _canExecute(parameter == null ? default(T) : (T)parameter);
        }

        public void Execute(object parameter)
        {
            // Same parameter conversion as CanExecute.
            _execute(parameter == null ? default(T) : (T)parameter);
        }
    }
}
