using System;
using System.ComponentModel;
using System.Windows.Input;

namespace UsbFieldbusInterface.Common
{
    /// <summary>
    /// A command that runs a delegate. Whether it can run is asked again each time its owner
    /// raises PropertyChanged.
    /// </summary>
    public class PropertyChangedDelegateCommand : ICommand
    {
        private readonly Func<object, bool> _canExecute;
        private readonly Action<object> _execute;

        public PropertyChangedDelegateCommand(INotifyPropertyChanged owner, Func<object, bool> canExecute, Action<object> execute)
        {
            _canExecute = canExecute;
            _execute = execute;
            owner.PropertyChanged += (sender, e) => this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
