using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.IO;
using System.Diagnostics;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities.Business
{
    public class LandmarkConnection : ICloneable
    {
        public bool UseEncryptedPassword { get; set; }

        public string ConnectionPasswordEncrypted { get; set; }

        public string ConnectionPasswordDecrypted
        {
            get
            {
                // Falls back to the plain ConnectionPassword when encryption is off or no
                // encrypted value has been stored yet, so a file that still holds only the plain
                // tag keeps working.
                if(!UseEncryptedPassword || ConnectionPasswordEncrypted.IsEmpty())
                    return this.ConnectionPassword;

                return WebMonitorCrypto.DecryptPlainString(this.ConnectionPasswordEncrypted);
            }
        }    

        public bool NeedToSaveEncryptedConnection
        {
            get
            {
                // True only while encryption is requested but no encrypted value exists yet; once
                // EncryptPasswordIfNeeded fills ConnectionPasswordEncrypted this turns false, so
                // the encryption runs once per loaded object.
                return this.UseEncryptedPassword && this.ConnectionPasswordEncrypted.IsEmpty();
            }
        }

        /// <summary>
        /// Fills ConnectionPasswordEncrypted in memory only; the connection file is not rewritten
        /// here. Instead the steps for editing it by hand are written to a text file and opened
        /// with the shell's default handler.
        /// </summary>
        public void EncryptPasswordIfNeeded()
        {
            if (!this.NeedToSaveEncryptedConnection)
                return;

            this.ConnectionPasswordEncrypted = WebMonitorCrypto.EncryptPlainString(this.ConnectionPassword);

            string messageText = "Remove the existing xml tag in the connection file:\r\n";
            messageText += "<ConnectionPassword>...</ConnectionPassword>\r\n\r\n";
            messageText += "Replace it with the following xml tag:\r\n";
            messageText += "<ConnectionPasswordEncrypted>" + this.ConnectionPasswordEncrypted + "</ConnectionPasswordEncrypted>";
            messageText += "\r\n\r\nKeep this xml tag in the connection file:\r\n<UseEncryptedPassword>true</UseEncryptedPassword>";

            // A random name under the temp folder keeps separate runs from overwriting each
            // other's instruction files.
            var temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + ".txt";

            if (File.Exists(temp_file))
                File.Delete(temp_file);

            File.WriteAllText(temp_file, messageText);

            Process.Start(temp_file);
        }

        public string FriendlyConnectionName { get; set; } 
        public string BusinessLayerConnection { get; set; }
        public string ServiceSecurityToken { get; set; }
 

        /// <summary>
        /// WPF Connection String
        /// </summary>
        public string AppServerConnectName { get; set; }

        /// <summary>
        /// WPF Connection String
        /// </summary>
        public string AppServerConnectionString { get; set; }

        /// <summary>
        /// WPF Provider Name
        /// </summary>
        public string AppServerProviderName { get; set; }

        /// <summary>
        /// Determines if it should use the endpoint address specified in the connection key
        /// or whether it should automatically determine based on host name
        /// </summary>
        public bool discovery_wcf_services { get; set; }

        public string endpointConfiguration { get; set; }

        public string endpoint_address { get; set; }
        public string imageservice_endpoint_address { get; set; }

        /// <summary>
        /// Static, so it is shared by every LandmarkConnection in the process; SetLoggedInUser on
        /// any instance changes it for all of them.
        /// </summary>
        public static bool ReadOnlyUser { get; set;}

        public string reportconnection { get; set; }
        public string DefaultIoCContainer { get; set; }

        /// <summary>
        /// Security token for service calls
        /// </summary>
        public string SecurityToken { get; set; }

        /// <summary>
        /// The logged in users's UserID
        /// </summary>
        public long UserID { get; set; }

        public long WebUserID { get; set; }

        /// <summary>
        /// The logged in user's Username
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Database key value. This is the value the user types into the connection box
        /// </summary>
        public string ConnectionKey { get; set; }

        /// <summary>
        /// Server to use for the database connection
        /// </summary>
        public string ConnectionServer { get; set; }

        /// <summary>
        /// Database to use for the connection
        /// </summary>
        public string ConnectionDatabase { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        public string ConnectionUserID { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string ConnectionPassword { get; set; }

        /// <summary>
        /// Uses integrated Windows security
        /// </summary>
        public bool ConnectionIntegratedSecurity { get; set; }

        /// <summary>
        /// Terminal ID used to get database connection
        /// </summary>
        public string TerminalID { get; set; }

        /// <summary>
        /// Determines whether it is a default server connection
        /// </summary>
        public bool DefaultConnection { get; set; }

        /// <summary>
        /// User ID used with the default server connection
        /// </summary>
        public long DefaultLoginUserID { get; set; }

        /// <summary>
        /// Username used with the default server connection
        /// </summary>
        public string DefaultUserName { get; set; }

        /// <summary>
        /// Location used with the default server connection
        /// </summary>
        public string DefaultLocation { get; set; }

        /// <summary>
        /// When set to true the homepage free form message will NOT be shown
        /// </summary>
        public bool HideHomePageFreeFormMessage { get; set; }

        public string AllowAnonymousShoppingCart { get; set; }

        public string AllowAnonymousPrint { get; set; }

        public bool AllowAnonymousServiceRequest { get; set; }

        public bool AlwaysShowAlphaSearchDownloadButton { get; set; }

        public bool UseWindowsAuthentication { get; set; }

        /// <summary>
        /// Uses the Talnofen Tabels as the main document set
        /// </summary>
        public string WebUsesTalnofenTabels { get; set; }

        /// <summary>
        /// For IT Admin users
        /// </summary>
        public string Password { get; set; }

        public bool HideShoppingCart { get; set; }

        public bool HideLegalDisclaimer { get; set; }

        public bool ForceHttps { get; set; }

        public bool ForceHttpsForAzure { get; set; }

        public string BottomBarText { get; set; }

        public string BottomBarColor { get; set; }

        public string BottomBarTextColor { get; set; }

        public string ShowRegistrationButton { get; set; }

        private User _loggedInUser;
        private WebUser _loggedinWebUser;


        public User LoggedInUser()
        {
            return _loggedInUser;
        }


        public void SetLoggedInUser(User user)
        {
            _loggedInUser = user;


            if (_loggedInUser != null)
            {
                // A locked-out user is treated as read-only; a null IsLockedOut counts as not
                // locked out.
                ReadOnlyUser = user.IsLockedOut.GetValueOrDefault();
            }
            else
            {
                ReadOnlyUser = false;
            }

        }

        public WebUser LoggedinWebUser()
        {
            return _loggedinWebUser;
        }
        public void SetLoggedInWebUser(WebUser webuser)
        {
            _loggedinWebUser = webuser;
        }


        public bool IsWebUserLoggedOn
        {
            get
            {
                return _loggedinWebUser != null ? true : false;
            }
        }

        /// <summary>
        /// True = successfull
        /// False = fail
        /// </summary>
        public bool LoginAttempResult { get; set; }

        /// <summary>
        /// Tells what the minimum version is to allow the desktop app to run. This is a Windows Installed Version.
        /// The value is loaded out of the DB config file
        /// </summary>
        public string MinWinVersion { get; set; }

        public string LoginFailureReason { get; set; }

        private int _MaxPoolSize = 0;

        const int MaxPoolSizeDefault = 512;

        /// <summary>
        /// default pool size will be 512
        /// </summary>
        public int MaxPoolSize
        {
            get
            {
                // Any stored value below 512, including the default 0, is raised to 512 and
                // written back on read. Example: set 100, read 512; set 1000, read 1000.
                if (this._MaxPoolSize < MaxPoolSizeDefault)
                {
                    this._MaxPoolSize = MaxPoolSizeDefault;
                }
                

                return this._MaxPoolSize;
            }

            set { _MaxPoolSize = value; }
        }

        public string ExtraConnectionParams { get; set; }

        public string ToXML()
        {
            // Serializes the public properties of this instance; LoadXML is the reverse and
            // rebuilds a connection from this XML.
            string xml = Serializer.SerializeResponse(this, this.GetType(), false, "");
            return xml;
        }

        public void SaveToXML(string file)
        {
            var xml = this.ToXML();
            // The XML is written to a temp file first and then moved over the target, so the
            // target is replaced only after the full text has been written.
            var temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            File.WriteAllText(temp_file, xml);
            if (File.Exists(file))
                File.Delete(file);
            File.Move(temp_file, file);
            File.Delete(temp_file);
        }

        public static LandmarkConnection LoadXML(string xml)
        {
            LandmarkConnection connection = Serializer.DeserializeResponse<LandmarkConnection>(xml, "");

            return connection;
        }

        public static LandmarkConnection LoadXMLFromFile(string file)
        {
            var xml = File.ReadAllText(file);
            return LandmarkConnection.LoadXML(xml);
        }

        public override bool Equals(object obj)
        {  
            // Identity is the ConnectionKey alone, compared with ordinal string equality; two
            // connections with null keys are equal.
            return obj is LandmarkConnection lc ? lc.ConnectionKey == ConnectionKey : false;
        }

        public void ShowConnectionInfo()
        {
            var connString = this.ToXML();

            // The ".txt" suffix lets the shell open the XML dump in the default text viewer.
            var temp_file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            temp_file += ".txt";

            File.WriteAllText(temp_file, connString);

            Process.Start(temp_file);
        }

        public string GetConnectionStringFull()
        {
            string conn = string.Empty;

            var partial = "Data Source=" + this.ConnectionServer + ";" + "Initial Catalog=" + this.ConnectionDatabase + ";";
            // The branch is chosen by the Password property, not by ConnectionPassword: a
            // non-blank Password gives a SQL login with ConnectionUserID and ConnectionPasswordDecrypted,
            // otherwise Windows integrated security is used.
            if ((this.Password ?? string.Empty).Trim().Length > 0)
            {
                // Replace binds to the credentials literal before the concatenation, so only the
                // User Id and Password fragment is substituted. Example: server S, database D,
                // user u, password p gives "Data Source=S;Initial Catalog=D;User
                // Id=u;Password=p;".
                conn = partial + "User Id=__userid__;Password=__password__;"
                                       .Replace("__userid__", this.ConnectionUserID)
                                       .Replace("__password__", this.ConnectionPasswordDecrypted);
            }
            else
            {
                conn = partial + "Integrated Security=true;";
            }

            return conn;
        }

        private Action<string> _message = null;
        public void SetUpdateMessageAction(Action<string> message)
        {
            this._message = message;
        }

        /// <summary>
        /// Does nothing until SetUpdateMessageAction has supplied a callback.
        /// </summary>
        public void UpdateStatusMessage(string message)
        {
            if (this._message != null)
            {
                this._message(message);
            }
        }

        public LandmarkConnection GetClone()
        {
            return (LandmarkConnection)this.Clone();
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns> A new object that is a copy of this instance.</returns>
        public Object Clone()
        {
            // Shallow copy: the clone shares the logged-in User and WebUser objects and the
            // status-message callback with the original.
            return this.MemberwiseClone();
        }

        public string WindowsAuthenticationType { get; set; }

        public enum WindowsAuthenticateMethod
        {
            ValidateUserName = 0,
            ValidatePassword = 1,
            ValidatePasswordAndOnlyAllowWindowsAuthentication = 2,
            // the client's name for the unset value
            None = ValidateUserName
        }
        
        public WindowsAuthenticateMethod GetWindowsAuthenticateType ()
        {
            var windowsAutenticationValue = 0;

            // A null, empty or non-numeric value leaves the result at 0, which maps to
            // ValidateUserName.
            int.TryParse(WindowsAuthenticationType, out windowsAutenticationValue);

            // Only 1 and 2 are recognised; any other number, such as 3 or -1, also falls through
            // to ValidateUserName.
            if (windowsAutenticationValue == 2)
            {
                return WindowsAuthenticateMethod.ValidatePasswordAndOnlyAllowWindowsAuthentication;
            }

            if (windowsAutenticationValue == 1)
            {
                return WindowsAuthenticateMethod.ValidatePassword;
            }

            return WindowsAuthenticateMethod.ValidateUserName;
        }

        public bool UseWindowsAuthEnabled
        {
            get
            {
                // False only for mode 2, where Windows authentication is the only method allowed.
                return GetWindowsAuthenticateType() != WindowsAuthenticateMethod.ValidatePasswordAndOnlyAllowWindowsAuthentication;
            }
        }

        public bool PasswordEnabled
        {
            get
            {
                // True for modes 1 and 2, which both validate a password; false for mode 0 and for
                // any unrecognised value.
                return GetWindowsAuthenticateType() != WindowsAuthenticateMethod.ValidateUserName;
            }
        }

 
    }


}
