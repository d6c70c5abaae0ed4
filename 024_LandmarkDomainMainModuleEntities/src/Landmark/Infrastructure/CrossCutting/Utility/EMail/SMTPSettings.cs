namespace Landmark.Infrastructure.CrossCutting.Utility.EMail
{
    /// <summary>
    /// The mail server and sender a setting retriever reads from the SMTP* preferences.
    /// </summary>
    public class SMTPSettings
    {
        public string Server { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string FromAddress { get; set; }
        public string FromName { get; set; }
        public bool EnableSsl { get; set; }
    }
}
