using System;

namespace UsbFieldbusInterface.Views
{
   /// <summary>
   ///    The start of the USB Fieldbus Interface application.
   /// </summary>
   public static class Program
   {
      /// <summary>
      ///    Runs the application as a single instance; a second launch brings the first window forward.
      /// </summary>
      [STAThread]
      public static void Main(string[] args)
      {
         new SingleInstanceApplicationWrapper().Run(args);
      }
   }
}
