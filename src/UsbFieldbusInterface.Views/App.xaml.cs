using System.Diagnostics.CodeAnalysis;

namespace UsbFieldbusInterface.Views
{
   /// <summary>
   /// Interaction logic for App.xaml
   /// </summary>
   [SuppressMessage("ReSharper", "RedundantExtendsListEntry")]
   public partial class App
   {
   }
}
