using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using UsbFieldbusInterface.ViewModels;

namespace UsbFieldbusInterface.Views.UserControls
{
   [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
   public partial class DeviceUserControl
   {
      /// <summary>
      ///    The constructor where the DeviceUserControl is initialized
      /// </summary>
      public DeviceUserControl()
      {
         InitializeComponent();
      }

      /// <summary>
      ///    The method catches the event when the text on the DevicePD Tag changes in
      ///    order to enable the apply button.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void DeviceTag_TextChanged(object sender, TextChangedEventArgs e)
      {
         var deviceTagTextBox = (TextBox) sender;

         // Until a view model is attached, text changes leave the Apply state untouched.
         if (DataContext != null)
         {
            // Apply is enabled only when the text differs from the bound tag and the change is not
            // a Clear undo. Typing the original tag back disables it again.
            if (e.UndoAction != UndoAction.Clear && deviceTagTextBox.Text !=
                ((MainWindowViewModel) DataContext).ControlsText.TbDeviceAttrDevicePdTag)
               ((MainWindowViewModel) DataContext).ControlsText.DevicePdTagApplyEnabled = true;
            else
               ((MainWindowViewModel) DataContext).ControlsText.DevicePdTagApplyEnabled = false;
         }
      }

      /// <summary>
      ///    Verifies changes to the Device Type combo box value. In case of changes, this method displays the Change Device
      ///    Type button.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void DeviceClass_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         var deviceClassComboBox = (ComboBox) sender;

         if (DataContext != null)
         {
            var mainWindowViewModel = (MainWindowViewModel) DataContext;
            // Reset on every change; it is set again only for a choice that differs from the
            // device's class.
            mainWindowViewModel.ControlsText.ChangeDeviceTypeEnabled = false;

            // A change made with the dropdown closed is not treated as the user's choice and is
            // reverted to SelectedDevClass. The reassignment raises this handler again and stops
            // once the values match.
            if (deviceClassComboBox.IsDropDownOpen)
            {
               // With no selected device, the change button stays disabled.
               if (mainWindowViewModel.MainWindowSelectedDevice != null &&
                   mainWindowViewModel.ControlsText.SelectedDevClass !=
                   mainWindowViewModel.MainWindowSelectedDevice.FfDevice.Class)
               {
                  mainWindowViewModel.ControlsText.ChangeDeviceTypeEnabled = true;
               }
            }
            else
            {
               if (deviceClassComboBox.Text != mainWindowViewModel.ControlsText.SelectedDevClass)
                  deviceClassComboBox.Text = mainWindowViewModel.ControlsText.SelectedDevClass;

               if ((string) deviceClassComboBox.SelectedValue != mainWindowViewModel.ControlsText.SelectedDevClass)
                  deviceClassComboBox.SelectedValue = mainWindowViewModel.ControlsText.SelectedDevClass;
            }
         }
      }
   }
}
