using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
#pragma warning disable 1591

namespace UsbFieldbusInterface.Views.Properties {
   [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
   [SuppressMessage("ReSharper", "ConvertPropertyToExpressionBody")]
   [SuppressMessage("ReSharper", "EmptyNamespace")]
   [SuppressMessage("ReSharper", "PartialTypeWithSinglePart")]
   internal sealed partial class Settings : ApplicationSettingsBase {
      #region Fields

      private static Settings defaultInstance = (Settings) Synchronized(new Settings());

      #endregion

      #region Properties

      public static Settings Default {
         get {
            return defaultInstance;
         }
      }

      #endregion
   }
}
