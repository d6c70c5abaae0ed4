namespace Landmark.Infrastructure.Data.MainModule.Properties
{
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0" +
        ".0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://beta.ncourt.com/partnerwebsvcs/partnerwebsvcs.asmx")]
        public string Landmark_Infrastructure_Data_MainModule_PartnerService_PartnerWebSvcs
        {
            get
            {
                return ((string)(this["Landmark_Infrastructure_Data_MainModule_PartnerService_PartnerWebSvcs"]));
            }
        }
    }
}
