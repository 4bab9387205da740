namespace ManagementConsole.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/ApplicationUtilizationService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost_ApplicationUtilizationService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost_ApplicationUtilizationService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/LicenseComplianceService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost1_LicenseComplianceService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost1_LicenseComplianceService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/UserGroupActivityService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost2_UserGroupActivityService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost2_UserGroupActivityService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/SoftwareAuditService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost3_SoftwareAuditService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost3_SoftwareAuditService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/SystemUtilizationService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost4_SystemUtilizationService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost4_SystemUtilizationService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/SystemErrorService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost5_SystemErrorService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost5_SystemErrorService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/SystemUtilizationByUserService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost6_SystemUtilizationByUserService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost6_SystemUtilizationByUserService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DallaDexReporting/UserGroupApplicationConfigService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string ManagementConsoleMMC30_localhost7_UserGroupApplicationConfigService {
            get {
                return ((string)(this["ManagementConsoleMMC30_localhost7_UserGroupApplicationConfigService"]));
            }
        }
    }
}
