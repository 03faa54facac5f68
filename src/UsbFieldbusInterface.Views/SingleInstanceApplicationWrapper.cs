/*
 * Makes the application single-instance through the Visual Basic application framework. The first
 * launch creates and runs the WPF application. Any later launch is routed to the running process,
 * which restores and activates its main window.
 */
using System.Windows;
using Microsoft.VisualBasic.ApplicationServices;
using UsbFieldbusInterface.Common;

namespace UsbFieldbusInterface.Views
{
   public class SingleInstanceApplicationWrapper : WindowsFormsApplicationBase
   {
      private UsbFieldbusInterfaceApplication _usbFieldbusInterfaceApplication;

      public SingleInstanceApplicationWrapper()
      {
         IsSingleInstance = true;
      }

      protected override bool OnStartup(Microsoft.VisualBasic.ApplicationServices.StartupEventArgs eventArgs)
      {
         _usbFieldbusInterfaceApplication = new UsbFieldbusInterfaceApplication();

         base.OnStartup(eventArgs);

         // Stores the starting thread's synchronization context in a shared holder before Run
         // starts, so other code can use it to reach this thread.
         CurrentSynchronizationContext.SynchronizationContext = System.Threading.SynchronizationContext.Current;

         _usbFieldbusInterfaceApplication.Run();

         // Returning false stops the framework from running its own main loop, because Run has
         // already driven the WPF application.
         return false;
      }

      protected override void OnStartupNextInstance(StartupNextInstanceEventArgs eventArgs)
      {
         Window window = Application.Current.MainWindow;

         if (window != null && window.WindowState != WindowState.Normal)
         {
            window.WindowState = WindowState.Normal;
         }

         if (Application.Current.MainWindow != null) Application.Current.MainWindow.Activate();
      }
   }
}
