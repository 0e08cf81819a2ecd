/*
 * Defines the base view-model contract: change notification, a close command, and raising change
 * events by name or expression.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Linq.Expressions;
using System.Windows;


namespace Minolor.Core.ViewModel
{
    public interface IViewModel : INotifyPropertyChanged
    {
        ICommand CloseCommand { get; set; }

        void RaisedPropertyChanged(string propertyName);

        /// <summary>
        /// Names the property with an expression such as () =&gt; Title instead of a string.
        /// </summary>
        void RaisedPropertyChanged<TProperty>(Expression<Func<TProperty>> expression);
    }
}
