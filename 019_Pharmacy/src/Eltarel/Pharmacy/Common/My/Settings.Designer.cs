namespace Eltarel.Pharmacy.Common.My {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    internal sealed partial class MySettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MySettings defaultInstance = ((MySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MySettings())));
        
        public static MySettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.ConnectionString)]
        public string MyConnectionString {
            get {
                return ((string)(this["MyConnectionString"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MyFirstKey {
            get {
                return ((string)(this["MyFirstKey"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public string MySecondKey {
            get {
                return ((string)(this["MySecondKey"]));
            }
        }
    }
}

namespace Eltarel.Pharmacy.Common.My {
    
    
    [global::Microsoft.VisualBasic.CompilerServices.StandardModuleAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualBasic.HideModuleNameAttribute", "16.0.0.0")]
    internal sealed class MySettingsProperty {
        
        internal static global::System.Configuration.SettingsBase Settings {
            get {
                return global::Eltarel.Pharmacy.Common.My.MySettings.Default;
            }
        }
    }
}
