/*
 * Supplies the shared Id and State of the data models and the change events around them. Each
 * setter compares the new value with the old one and, only when they differ, raises
 * PropertyChanging, stores the value, then raises PropertyChanged. Subclasses name the changed
 * property with a lambda such as "() => Id". GetExpression turns that lambda into the member name
 * passed to the string-based raisers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Minolor.Common.Data.Model
{
    public class ModelBase<TKey> : IEntityState, IEntity<TKey>, INotifyPropertyChanged, INotifyPropertyChanging
    {
        private TKey _id;
        private EntityState _state;

        public ModelBase()
        {
            // default(TKey) is 0 for an int key and null for a nullable key such as Int64?.
            _id = default(TKey);
        }

        public TKey Id
        {
            get { return _id; }
            set
            {
                // Compare needs TKey to be comparable through Comparer<TKey>.Default; for a
                // nullable key two nulls compare equal, so setting null over null returns early.
                if (Comparer<TKey>.Default.Compare(_id, value) == 0)
                    return;

                RaisedPropertyChanging(() => Id);
                _id = value;
               
                RaisedPropertyChanged(() => Id);
            }
        }

        public EntityState State
        {
            get { return _state; }
            set
            {
                if (_state == value)
                    return;

                RaisedPropertyChanging(() => State);
                _state = value;
                RaisedPropertyChanged(() => State);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void RaisedPropertyChanging(string propertyName)
        {
            // With no subscribers the event field is null and nothing is raised.
            if (PropertyChanging != null)
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void RaisedPropertyChanging<TProperty>(Expression<Func<TProperty>> expression)
        {
            MemberExpression memberBody = GetExpression(expression);
            RaisedPropertyChanging(memberBody.Member.Name);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisedPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void RaisedPropertyChanged<TProperty>(Expression<Func<TProperty>> expression)
        {
            MemberExpression memberBody = GetExpression(expression);
            RaisedPropertyChanged(memberBody.Member.Name);
        }


        /// <summary>
        /// A lambda such as "() =&gt; Id" has a member-access body whose Member.Name is "Id".
        /// </summary>
        private static MemberExpression GetExpression<TProperty>(Expression<Func<TProperty>> expression)
        {
            var memberBody = expression.Body as MemberExpression;

             if (memberBody == null)
             {
                 // A body wrapped in a conversion node, such as one that boxes a value-type
                 // member, is unwrapped to reach the member inside.
                 var ubody = expression.Body as UnaryExpression;
                 if (ubody != null)
                     memberBody = ubody.Operand as MemberExpression;

                 // A lambda that accesses no member, such as "() => 5", ends here with an
                 // ArgumentException.
                 if (memberBody == null) throw new ArgumentException("The expression must access a member.", "expression");
             }

            return memberBody;
        }

       
    }
}
