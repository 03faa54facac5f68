using System.Resources;

namespace UsbFieldbusInterface.Common
{
    /// <summary>
    /// Base of the view models: the view they drive and the texts in Strings.resx.
    /// </summary>
    public abstract class ViewModelBase : NotificationObject
    {
        private static readonly ResourceManager Strings = new ResourceManager("UsbFieldbusInterface.Common.Strings", typeof(ViewModelBase).Assembly);

        protected ViewModelBase(IView mainView)
        {
            this.MainView = mainView;
        }

        public IView MainView { get; private set; }

        public ResourceManager ResourceManager
        {
            get { return Strings; }
        }
    }

    /// <summary>
    /// The main window as its view model sees it.
    /// </summary>
    public interface IView
    {
        void DisplayMainUserControl(bool pMaximizeWindow = false);
    }

    /// <summary>
    /// The page that the main window shows.
    /// </summary>
    public enum ViewType
    {
        Segment,
        Device
    }

    /// <summary>
    /// The UI thread's synchronization context, stored when the application starts.
    /// </summary>
    public static class CurrentSynchronizationContext
    {
        public static System.Threading.SynchronizationContext SynchronizationContext { get; set; }
    }
}
