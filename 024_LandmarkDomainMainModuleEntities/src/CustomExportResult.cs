/*
 * Carries a custom export's outcome as a file name and result text, and the filter for running
 * one: query parameters, a directory location, a UseFTP flag, and an FTP site with user name and
 * password.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class CustomExportResult
    {
        public string FileName { get; set; }
        public string Result { get; set; }
    }

    public class CustomExportFilter : LandmarkNotificationObject
    {
        public CustomExportFilter() : base(false)
        {
        }

        public System.Collections.Generic.List<QueryParameter> Parameters
        {
            // Reads and writes go through the base class's GetPropertyValue and SetPropertyValue
            // under the key "Parameters". The getter and setter must use the same key string, as
            // each property below does with its own name.
            get { return GetPropertyValue<System.Collections.Generic.List<QueryParameter>>("Parameters"); }
            set { SetPropertyValue(value, "Parameters"); }
        }

        public string DirectoryLocation
        {
            get { return GetPropertyValue<string>("DirectoryLocation"); }
            set { SetPropertyValue(value, "DirectoryLocation"); }
        }

        public bool UseFTP
        {
            get { return GetPropertyValue<bool>("UseFTP"); }
            set { SetPropertyValue(value, "UseFTP"); }
        }

        public string FtpSite
        {
            get { return GetPropertyValue<string>("FtpSite"); }
            set { SetPropertyValue(value, "FtpSite"); }
        }

        public string UserName
        {
            get { return GetPropertyValue<string>("UserName"); }
            set { SetPropertyValue(value, "UserName"); }
        }

        public string Password
        {
            get { return GetPropertyValue<string>("Password"); }
            set { SetPropertyValue(value, "Password"); }
        }
    }
}
