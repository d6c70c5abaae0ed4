// Stands in for DeploymentComponent of the AccuLic licensing client (COM), which is not served: only the members
// ImagingLicenseManager calls. Setting ConfigPath checks that the deployment configuration file is there; every
// licensing request (evaluation period, automatic or manual licence key, hardware key) is refused with
// LDK_ERR_NOT_INITIALIZED, so no licence is granted through it.
namespace AccuLicClientLib
{
    public class DeploymentComponent
    {
        private string configPath;

        public enumLdkErrorCodes ResultCode { get; private set; } = enumLdkErrorCodes.LDK_ERR_NOT_INITIALIZED;

        public string srvURL { get; set; }

        public string ConfigPath
        {
            get { return configPath; }
            set
            {
                configPath = value;
                ResultCode = System.IO.File.Exists(value) ? enumLdkErrorCodes.LDK_SUCCESS : enumLdkErrorCodes.LDK_ERR_NO_CONFIG_FILE;
            }
        }

        public string LicKey
        {
            set { ResultCode = enumLdkErrorCodes.LDK_ERR_NOT_INITIALIZED; }
        }

        public void StartEvalPeriod()
        {
            ResultCode = enumLdkErrorCodes.LDK_ERR_NOT_INITIALIZED;
        }

        public void GetLicKeyAuto(string accessKey)
        {
            ResultCode = enumLdkErrorCodes.LDK_ERR_NOT_INITIALIZED;
        }

        public string GetHdwKey(string accessKey)
        {
            ResultCode = enumLdkErrorCodes.LDK_ERR_NOT_INITIALIZED;
            return string.Empty;
        }
    }
}
