using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using UsbFieldbusInterface.Common;
using UsbFieldbusInterface.ViewModels;
using UsbFieldbusInterface.Views.UserControls;

namespace UsbFieldbusInterface.Views
{
   public partial class MainWindow : IView
   {
      private const int NewWinlStyle = -16;
      private const int WinMenu = 0x00080000;
      private const string TabletKey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\ImmersiveShell";
      private const string TabletMode = "TabletMode";

      /// <summary>
      ///    The constructor where the MainWindowView is intialized
      /// </summary>
      public MainWindow()
      {
         InitializeComponent();

         var mainWindowViewModel = new MainWindowViewModel(this);

         DataContext = mainWindowViewModel;
         // The tablet-mode check runs only on Windows versions above 6.1.
         if (IsOsHigherVersion())
            try
            {
               UpdateModeFromRegistry();
            }
            catch (Exception)
            {
               MaximizeButton.IsEnabled = true;
            }
      }

      /// <summary>
      ///    The registry will return information about the TabletMode of the device.
      /// </summary>
      private void UpdateModeFromRegistry()
      {
         Application.Current.Dispatcher.Invoke(() =>
         {
            // A missing value reads as 0, so maximize stays enabled; only 1 disables it. A missing
            // key yields null, the cast throws, and the constructor's catch re-enables the button.
            var tabletMode = (int) Microsoft.Win32.Registry.GetValue(TabletKey, TabletMode, 0);
            MaximizeButton.IsEnabled = tabletMode != 1;
         });
      }

      /// <summary>
      ///    Closes the window.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void CloseButton_Click(object sender, RoutedEventArgs e)
      {
         Close();
      }

      /// <summary>
      ///    Minimizes the window.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void MinimizeButton_Click(object sender, RoutedEventArgs e)
      {
         WindowState = WindowState.Minimized;
      }

      /// <summary>
      ///    Restores or maximizes the window to it's full size.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void MaximizeButton_Click(object sender, RoutedEventArgs e)
      {
         WindowState = WindowState != WindowState.Maximized ? WindowState.Maximized : WindowState.Normal;
      }

      /// <summary>
      ///    Provides OS version check.
      /// </summary>
      private static bool IsOsHigherVersion()
      {
         // For example, 6.2 and 10.0 pass, while 6.1 and 6.0 fail.
         if (Environment.OSVersion.Version.Major > 6) return true;

         return Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 1;
      }

      /// <summary>
      ///    The method to load the DeviceUserControl and display it over the MainUserControl.
      /// </summary>
      /// <param name="selectedFfSegment">The segment of the selected device</param>
      /// <param name="selectedFfDevice">A reference to the selected device detected on configuration connectio</param>
      public void DisplayDeviceUserControl(Object selectedFfSegment, Object selectedFfDevice)
      {
         var deviceUserControl = new DeviceUserControl();

         // Each call builds a new page and drops the previous one. The page is shown before the
         // device interface starts.
         ContentControl.SetValue(System.Windows.Controls.ContentControl.ContentProperty, deviceUserControl);

         ((MainWindowViewModel) DataContext).StartDeviceInterface(selectedFfSegment, selectedFfDevice);
      }

      /// <summary>
      ///    The method to load the MainUserControl.
      /// </summary>
      /// <param name="pMaximizeWindow">Specifies if the window should be brought to forground and maximized</param>
      public void DisplayMainUserControl(bool pMaximizeWindow = false)
      {
         var mainUserControl = new MainUserControl();

         ContentControl.SetValue(System.Windows.Controls.ContentControl.ContentProperty, mainUserControl);

         if (pMaximizeWindow && System.Windows.Forms.Screen.PrimaryScreen != null)
         {
            // The limits are 20 px larger than the working area, e.g. a 1920x1040 working area
            // gives 1940x1060.
            MaxHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height + 20;
            MaxWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width + 20;

            // The window cannot be resized below 1024x728.
            MinHeight = 728;
            MinWidth = 1024;

            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            ResizeMode = ResizeMode.CanResize;
            WindowState = WindowState.Maximized;
         }
      }

      // Clean the controls
      private void MainWindow_OnClosing(object sender, CancelEventArgs e)
      {
      	// The view model is the DataContext on both pages, so cleanup runs from either page.
      	((MainWindowViewModel) DataContext).CleanResources();
      }

      /// <summary>
      ///    Removes the system menu from the window once it is loaded.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
      {
         // The handle exists only once the window is loaded, so the style change cannot happen in
         // the constructor. Clearing the system-menu bit leaves all other style bits as they were.
         IntPtr handle = new WindowInteropHelper(this).Handle;
         SafeNativeMethods.SetWindowLong(handle,
                                         NewWinlStyle,
                                         ((int) SafeNativeMethods.GetWindowLong(handle, NewWinlStyle)) & ~WinMenu);
      }
   }
}
