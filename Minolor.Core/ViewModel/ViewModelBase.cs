/*
 * Base for view models: holds the close command and raises PropertyChanged either by name or from
 * a property lambda. The lambda overload accepts a member access, or one wrapped in a conversion,
 * and logs any other shape under code 99612 instead of throwing back to the calling setter.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using Minolor.Common;
using Minolor.Common.Loggers;


namespace Minolor.Core.ViewModel
{
    public abstract class ViewModelBase :IViewModel
    {
        #region Fields

        private ICommand _closeCommand;
        #endregion
        #region Properties

        /// <summary>
        /// UIController.Initialized sets this to a command that asks the host to destroy the
        /// controller.
        /// </summary>
        public ICommand CloseCommand
        {
            get { return _closeCommand; }
            set
            {
                if (_closeCommand != value)
                {
                    _closeCommand = value;
                    RaisedPropertyChanged(() => CloseCommand);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
        #region Methods

        public virtual void RaisedPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public virtual void RaisedPropertyChanged<TProperty>(Expression<Func<TProperty>> expression)
        {
            try
            {
                var expr = expression.Body as MemberExpression;
                if (expr == null)
                {
                    // A converted value, e.g. a value-type property read through Func of object,
                    // wraps the member access in a conversion node whose operand holds the member.
                    var unaryExpr = expression.Body as UnaryExpression;
                    if (unaryExpr != null)
                    {
                        expr = unaryExpr.Operand as MemberExpression;
                        if (expr == null)
                            throw new ArgumentException("The expression must reference a property.", "expression");
                    }
                    else throw new ArgumentException("The expression must reference a property.", "expression");
                }
                // Example: () => IsBusy yields the member name "IsBusy", which is raised as the
                // property name.
                RaisedPropertyChanged(expr.Member.Name);
            }
            catch (System.Exception ex)
            {
                // Exceptions thrown by PropertyChanged handlers are caught and logged here too,
                // since the string overload runs inside the try.
                Log.SetException(99612, "VIEWMODEL_PROPERTY_CHANGED_EXCEPTION_CODE", WhoisLog.Developer, CategoryLog.Core, ex.Message, ex.StackTrace);
            }
        }

        #endregion
    }
}
