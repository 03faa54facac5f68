namespace UsbFieldbusInterface.Views
{
   /// <summary>
   ///    Holds the WPF application that the single-instance wrapper runs.
   /// </summary>
   public class UsbFieldbusInterfaceApplication
   {
      private readonly App _app;

      /// <summary>
      ///    Creates the application; its markup sets MainWindow.xaml as the window to start with.
      /// </summary>
      public UsbFieldbusInterfaceApplication()
      {
         _app = new App();
         _app.InitializeComponent();
      }

      /// <summary>
      ///    Runs the application until its main window closes.
      /// </summary>
      public int Run()
      {
         return _app.Run();
      }
   }
}
