using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
#pragma warning disable 1591

namespace Config770.Properties {
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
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

        /// <summary>
        /// Turns the library's message log file on.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool LogMsgsToFile {
            get {
                return ((bool)(this["LogMsgsToFile"]));
            }
            set {
                this["LogMsgsToFile"] = value;
            }
        }

        /// <summary>
        /// Turns the library's verbose logging on.
        /// </summary>
        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool LogAll {
            get {
                return ((bool)(this["LogAll"]));
            }
            set {
                this["LogAll"] = value;
            }
        }

        #endregion
    }
}
