using System;
using System.Runtime.InteropServices;

namespace UsbFieldbusInterface.Views
{
   /// <summary>
   ///    The user32 window-style calls that the main window uses.
   /// </summary>
   internal static class SafeNativeMethods
   {
      [DllImport("user32.dll")]
      internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

      [DllImport("user32.dll")]
      internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
   }
}
