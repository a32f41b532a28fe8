using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using App.Runtime;

namespace WebIDWriter.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [ApplicationScopedSettingAttribute()]
        [DefaultSettingValueAttribute("HQxUvXf72M65JpUb2jwDGgeV1SlZoEREto0zmIV1G7PL")]
        public string URL {
            get {
                return ((string)(this[ResourceLoaderB.GetString(516)]));
            }
        }
        
        [ApplicationScopedSettingAttribute()]
        [DefaultSettingValueAttribute("False")]
        [System.Diagnostics.DebuggerNonUserCode()]
        public bool Fingerprint {
            get {
                return ((bool)(this[ResourceLoaderB.GetString(523)]));
            }
        }
        
        [ApplicationScopedSettingAttribute()]
        [DebuggerNonUserCode()]
        [DefaultSettingValueAttribute("c:\\webidwriter\\")]
        public string AppDir {
            get {
                return ((string)(this[ResourceLoaderB.GetString(169)]));
            }
        }
    }
}
