using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace UsbFieldbusInterface.Common
{
    /// <summary>
    /// Base of the bindable models: raises PropertyChanged with the name of the property that a
    /// lambda such as () => StatusText names.
    /// </summary>
    public abstract class NotificationObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged on every call, whether or not the value changed.
        /// </summary>
        protected void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            string propertyName = ((MemberExpression)propertyExpression.Body).Member.Name;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
