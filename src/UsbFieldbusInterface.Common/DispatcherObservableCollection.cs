using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;

namespace UsbFieldbusInterface.Common
{
    /// <summary>
    /// An ObservableCollection that raises its changes on the dispatcher of the thread it was made
    /// on. One made on a thread without a dispatcher raises them on the changing thread.
    /// </summary>
    public class DispatcherObservableCollection<T> : ObservableCollection<T>
    {
        private readonly Dispatcher _dispatcher = Dispatcher.FromThread(Thread.CurrentThread);

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            Raise(() => base.OnCollectionChanged(e));
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            Raise(() => base.OnPropertyChanged(e));
        }

        private void Raise(Action raise)
        {
            if (_dispatcher == null || _dispatcher.CheckAccess())
            {
                raise();
            }
            else
            {
                _dispatcher.Invoke(raise);
            }
        }
    }
}
