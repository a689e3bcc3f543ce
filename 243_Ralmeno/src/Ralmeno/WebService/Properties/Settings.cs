/*
 * Exposes the web service URL as an application-scoped setting that defaults to a localhost
 * address. `Default` creates a synchronized `Settings` instance on first access and returns that
 * instance afterwards.
 */
namespace Ralmeno.WebService.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance;
        
        public static Settings Default {
            get {
                return defaultInstance ?? (defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings()))));
            }
        }
        
        /// <summary>
        /// `SpecialSetting.WebServiceUrl` marks this entry as a web service address.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://localhost/DocAveWebService.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string DocAveWebServiceWrapper_DocAveWebServiceWrapper_DocAveWebService {
            get {
                // The indexer reads the value from the application configuration and falls back to
                // the `DefaultSettingValue` when none is configured.
                return ((string)(this["DocAveWebServiceWrapper_DocAveWebServiceWrapper_DocAveWebService"]));
            }
        }
    }
}
