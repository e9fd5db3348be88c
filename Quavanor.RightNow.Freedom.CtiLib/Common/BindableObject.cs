/*
 * Gives view models property-change notification. Setters raise PropertyChanged with either a
 * plain name or a lambda such as () => CanReject, whose member name is read from the lambda's
 * expression tree.
 */
using System;
using System.ComponentModel;
using System.Dynamic;
using System.Linq.Expressions;

namespace Quavanor.RightNow.Freedom.CtiLib.Common
{
    public class BindableObject : DynamicObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only a direct member access works: for () =&gt; CanReject the body is a MemberExpression
        /// and "CanReject" is returned, while any other body shape fails the cast.
        /// </summary>
        public static string GetPropertySymbol<TResult>(Expression<Func<TResult>> expr) {
            return ((MemberExpression) expr.Body).Member.Name;
        }

        protected virtual void OnPropertyChanged<PropertyType>(Expression<Func<PropertyType>> propertyExpr)
        {
            var propertyName = GetPropertySymbol<PropertyType>(propertyExpr);
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
