/*
 * Handles two actions on the main page. A left double-click on a detected-device row switches the
 * main window to the device page for that row. A power checkbox click asks the view model to set
 * power for the checkbox's segment. Both show a wait cursor on the main window while the call
 * runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UsbFieldbusInterface.Models;
using UsbFieldbusInterface.ViewModels;

namespace UsbFieldbusInterface.Views.UserControls
{
   public partial class MainUserControl
   {
      /// <summary>
      ///    The constructor where the MainUserControl is initialized.
      /// </summary>
      public MainUserControl()
      {
         InitializeComponent();
      }

      /// <summary>
      ///    Manages a double click on the Detected Device list view to navigate to the Device User Control.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void DetectedDeviceListView_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
      {
         // Any double-click other than with the left button is marked handled and does nothing.
         if (e.ChangedButton != MouseButton.Left)
         {
            e.Handled = true;
            return;
         }

         // The clicked row is the device, and the list view's DataContext is its segment. They are
         // passed in segment, device order.
         var selectedRowData = ((ListView) sender).SelectedItem;
         var selectedColumnData = ((ListView) sender).DataContext;

         var mainWindowView = (MainWindow) Application.Current.MainWindow;

         if (mainWindowView != null && selectedRowData != null && selectedColumnData != null)
         {
            mainWindowView.Cursor = Cursors.Wait;
            mainWindowView.DisplayDeviceUserControl(selectedColumnData, selectedRowData);
            mainWindowView.Cursor = Cursors.Arrow;
         }
      }

      private void ProvidePowerToSegment_Click(object sender, RoutedEventArgs e)
      {
         var checkBox = (CheckBox) sender;
         // The checkbox's DataContext must be a FieldbusSegment, or this cast throws.
         var ffSegment = (FieldbusSegment) checkBox.DataContext;

         var mainWindowView = (MainWindow) Application.Current.MainWindow;
         if (mainWindowView != null)
         {
            mainWindowView.Cursor = Cursors.Wait;
            ((MainWindowViewModel) DataContext).SetPowerToSegmentPower(ffSegment);
            mainWindowView.Cursor = Cursors.Arrow;
         }
      }
   }
}
