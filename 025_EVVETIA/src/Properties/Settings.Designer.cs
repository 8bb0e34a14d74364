using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;

namespace EVVETIA.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)(SettingsBase.Synchronized(new Settings()));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool CheckUpgradesManually
        {
            get
            {
                return (bool)this["CheckUpgradesManually"];
            }
            set
            {
                this["CheckUpgradesManually"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("False")]
        public bool DownloadNewUpgrade
        {
            get
            {
                return (bool)this["DownloadNewUpgrade"];
            }
            set
            {
                this["DownloadNewUpgrade"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        [DefaultSettingValue("")]
        public string Widths
        {
            get
            {
                return (string)this["Widths"];
            }
            set
            {
                this["Widths"] = value;
            }
        }

        [UserScopedSetting]
        [DebuggerNonUserCode]
        public DateTime LastRun
        {
            get
            {
                return (DateTime)this["LastRun"];
            }
            set
            {
                this["LastRun"] = value;
            }
        }
    }
}
