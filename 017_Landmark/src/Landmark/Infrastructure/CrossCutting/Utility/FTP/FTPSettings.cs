namespace Landmark.Infrastructure.CrossCutting.Utility.FTP
{
    public class FTPFile
    {
        public string FileNameandPath { get; set; }
        public string FileName { get; set; }
        public string Data { get; set; }
        public byte[] Bytes { get; set; }
    }

    public class FTPSettings
    {
        public string HostURL { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string SSHHostKey { get; set; }
        public bool Secure { get; set; }
        public bool Passive { get; set; }
        /// <summary>
        /// Only Create applies the "None" default. Setting this property directly can leave it null
        /// or empty.
        /// </summary>
        public string FtpSecureType { get; set; }
        public string FtpCertificate { get; set; }

        /// <summary>
        /// Port number used to connect (usually this is already specified in the HostURL)
        /// </summary>
        public int PortNumber { get; set; }

        /// <summary>
        /// Disable resume support when transferring over SFTP (default false)
        /// Only needed when remote host does not support transfer resume capability.
        /// </summary>
        public bool DisableTransferResume { get; set; }

        /// <summary>
        /// portNumber and disableTransferResume are optional and default to 0 and false.
        /// </summary>
        public static FTPSettings Create(string hostURL, string userName, string password, string sshKey, bool secure, bool passive, string ftpSecureType, string ftpCertificate,int portNumber = 0, bool disableTransferResume = false)
        {
            // A null or empty ftpSecureType is stored as "None", so settings built here never
            // carry an empty security mode. Any other value is kept as given, without checking.
            return new FTPSettings()
            {
                HostURL = hostURL
                , UserName = userName
                , Password = password
                , SSHHostKey = sshKey
                , Secure = secure
                , Passive = passive
                , FtpSecureType = string.IsNullOrEmpty(ftpSecureType) ? "None" : ftpSecureType
                , FtpCertificate = ftpCertificate
                , PortNumber = portNumber
                , DisableTransferResume = disableTransferResume
            };
        }
    }
}
