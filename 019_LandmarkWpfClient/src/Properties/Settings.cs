// The client's user settings (the Settings.settings designer file is not among the sources):
// the properties its code reads and writes, stored per user by ApplicationSettingsBase.
using System.Configuration;

namespace Landmark.Wpf.Client.Properties
{
    /// <summary>
    /// Connection, licence, report path and image display settings kept per user.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ConnectionLogin { get { return (string)this["ConnectionLogin"]; } set { this["ConnectionLogin"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ConnectionName { get { return (string)this["ConnectionName"]; } set { this["ConnectionName"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")]
        public long FeeCalcDT { get { return (long)this["FeeCalcDT"]; } set { this["FeeCalcDT"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")]
        public int ImageFitTo { get { return (int)this["ImageFitTo"]; } set { this["ImageFitTo"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ImagePreview { get { return (bool)this["ImagePreview"]; } set { this["ImagePreview"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LastLegalSearchType { get { return (string)this["LastLegalSearchType"]; } set { this["LastLegalSearchType"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseConfigPath { get { return (string)this["LicenseConfigPath"]; } set { this["LicenseConfigPath"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseDPSURL { get { return (string)this["LicenseDPSURL"]; } set { this["LicenseDPSURL"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LicenseForceEval { get { return (bool)this["LicenseForceEval"]; } set { this["LicenseForceEval"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseHKURL { get { return (string)this["LicenseHKURL"]; } set { this["LicenseHKURL"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LicenseLaunchURL { get { return (bool)this["LicenseLaunchURL"]; } set { this["LicenseLaunchURL"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LicensePromptEval { get { return (bool)this["LicensePromptEval"]; } set { this["LicensePromptEval"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LicenseUseDPS { get { return (bool)this["LicenseUseDPS"]; } set { this["LicenseUseDPS"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ReportExportPath { get { return (string)this["ReportExportPath"]; } set { this["ReportExportPath"] = value; } }
        [UserScopedSetting, DefaultSettingValue("")]
        public string ReportImportPath { get { return (string)this["ReportImportPath"]; } set { this["ReportImportPath"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowThumbnails { get { return (bool)this["ShowThumbnails"]; } set { this["ShowThumbnails"] = value; } }
        [UserScopedSetting, DefaultSettingValue("0")]
        public double ThumbnailSize { get { return (double)this["ThumbnailSize"]; } set { this["ThumbnailSize"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseDevLicense { get { return (bool)this["UseDevLicense"]; } set { this["UseDevLicense"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool WindowsAuthentication { get { return (bool)this["WindowsAuthentication"]; } set { this["WindowsAuthentication"] = value; } }
    }

    /// <summary>
    /// Position, size and state of the pop-out image windows of the process, record and search screens; -1 means not yet saved.
    /// </summary>
    internal sealed partial class ImageViewerSettings : ApplicationSettingsBase
    {
        private static ImageViewerSettings defaultInstance = (ImageViewerSettings)Synchronized(new ImageViewerSettings());

        public static ImageViewerSettings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupProcessHeight { get { return (double)this["PopupProcessHeight"]; } set { this["PopupProcessHeight"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupProcessLeft { get { return (double)this["PopupProcessLeft"]; } set { this["PopupProcessLeft"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupProcessTop { get { return (double)this["PopupProcessTop"]; } set { this["PopupProcessTop"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupProcessWidth { get { return (double)this["PopupProcessWidth"]; } set { this["PopupProcessWidth"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PopupProcessMaximised { get { return (bool)this["PopupProcessMaximised"]; } set { this["PopupProcessMaximised"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPopupInProcess { get { return (bool)this["ShowPopupInProcess"]; } set { this["ShowPopupInProcess"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupRecordHeight { get { return (double)this["PopupRecordHeight"]; } set { this["PopupRecordHeight"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupRecordLeft { get { return (double)this["PopupRecordLeft"]; } set { this["PopupRecordLeft"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupRecordTop { get { return (double)this["PopupRecordTop"]; } set { this["PopupRecordTop"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupRecordWidth { get { return (double)this["PopupRecordWidth"]; } set { this["PopupRecordWidth"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PopupRecordMaximised { get { return (bool)this["PopupRecordMaximised"]; } set { this["PopupRecordMaximised"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPopupInRecord { get { return (bool)this["ShowPopupInRecord"]; } set { this["ShowPopupInRecord"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupSearchHeight { get { return (double)this["PopupSearchHeight"]; } set { this["PopupSearchHeight"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupSearchLeft { get { return (double)this["PopupSearchLeft"]; } set { this["PopupSearchLeft"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupSearchTop { get { return (double)this["PopupSearchTop"]; } set { this["PopupSearchTop"] = value; } }
        [UserScopedSetting, DefaultSettingValue("-1")]
        public double PopupSearchWidth { get { return (double)this["PopupSearchWidth"]; } set { this["PopupSearchWidth"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool PopupSearchMaximised { get { return (bool)this["PopupSearchMaximised"]; } set { this["PopupSearchMaximised"] = value; } }
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ShowPopupInSearch { get { return (bool)this["ShowPopupInSearch"]; } set { this["ShowPopupInSearch"] = value; } }
    }
}
