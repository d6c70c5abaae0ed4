/*
 * Runs the imaging license activation flow against a licensing component, in one of three modes
 * picked by the public entry points. ActivateLicense first points the component at a config file,
 * may then start an evaluation period, and then either requests a key automatically or walks the
 * user through access key, hardware key and license file. After each component call it reads
 * ResultCode and maps the number to one of the message constants, and most error results show an
 * alert and return. A full success shows a completion alert and shuts the application down, while
 * exceptions are caught and shown instead of propagating.
 */
namespace Landmark.Wpf.Client
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Windows;
    using System.Diagnostics;
    using Telerik.Windows.Controls;
    using System.Windows.Forms;
    using Application = System.Windows.Application;

    /// <summary>
    /// Holds no per-call state: each ActivateLicense run creates its own component object and
    /// locals, so only _messageBoxService and the application settings are shared between calls.
    /// </summary>
    public static class ImagingLicenseManager
    {
        #region Landmark Constant Declarations 

        /// <summary>
        /// Public and mutable, so callers can swap in another IMessageBoxService; it carries the
        /// yes/no evaluation prompt and two plain notices, while the other notices go through
        /// RadWindow.Alert.
        /// </summary>
        public static IMessageBoxService _messageBoxService = new MessageBoxService();

        /// <summary>
        /// These names match the numbers the switches below test as literals, with each name
        /// repeated in a trailing comment beside its case.
        /// </summary>
        private const int LDK_SUCCESS = 0;
        private const int LDK_ERR_GENERAL = 1;
        private const int LDK_ERR_INET_CONN_BROKEN = 2;
        private const int LDK_ERR_REGISTRY_ACCESS = 3;
        private const int LDK_ERR_LOCKOUT = 4;
        private const int LDK_ERR_HDW_INCOMPATIBLE = 5;
        private const int LDK_ERR_HDW_ID_QUERY = 6;
        private const int LDK_ERR_HDW_ID_RELEASE = 7;
        private const int LDK_ERR_NO_LICENSE_KEY = 8;
        private const int LDK_ERR_INVALID_LICENSE_KEY = 9;
        private const int LDK_ERR_NO_ACCESS_KEY = 10;
        private const int LDK_ERR_INVALID_ACCESS_KEY = 11;
        private const int LDK_ERR_INVALID_SOLUTION_NAME = 12;
        private const int LDK_ERR_NO_CONFIG_FILE = 13;
        private const int LDK_ERR_INVALID_CONFIG_FILE = 14;
        private const int LDK_ERR_NOT_INITIALIZED = 15;

        /// <summary>
        /// Alert texts, one per result code; each switch copies the text matching the code into
        /// strMessage.
        /// </summary>
        private const string MSG_LDK_SUCCESS = "The product has been successfully licensed!";
        private const string MSG_LDK_ERR_GENERAL = "An unknown error has occurred during licensing. Please contact your vendor.";
        private const string MSG_LDK_ERR_INET_CONN_BROKEN = "No Internet connection is available.  Please check your connection.";
        private const string MSG_LDK_ERR_REGISTRY_ACCESS = "Unable to write the License Key to the registry.  Please verify that you have administrative privileges.";
        private const string MSG_LDK_ERR_LOCKOUT = "Licensing has been locked out after multiple requests.  Verify that you have a valid Access Key, then contact your vendor.";
        private const string MSG_LDK_ERR_HDW_INCOMPATIBLE = "This license is not compatible with your system hardware, please contact your vendor.";
        private const string MSG_LDK_ERR_HDW_ID_QUERY = "Unable to obtain the Hardware ID of your system.  Please contact your vendor.";
        private const string MSG_LDK_ERR_HDW_ID_RELEASE = "Your Hardware ID has changed.  Please contact your vendor.";
        private const string MSG_LDK_ERR_NO_ACCESS_KEY = "No Access Key was received.";
        private const string MSG_LDK_ERR_INVALID_ACCESS_KEY = "The Access Key entered appears invalid.   Please contact your vendor.";
        private const string MSG_LDK_ERR_NO_LICENSE_KEY = "No License Key was received during licensing.  Please contact your vendor.";
        private const string MSG_LDK_ERR_INVALID_LICENSE_KEY = "The License Key received appears invalid.  Please contact your vendor.";
        private const string MSG_LDK_ERR_INVALID_SOLUTION_NAME = "The Solution Name is invalid. Please contact your vendor.";
        private const string MSG_LDK_ERR_NO_CONFIG_FILE = "Can//t find configuration file. Please contact your vendor.";
        private const string MSG_LDK_ERR_INVALID_CONFIG_FILE = "Invalid configuration file was received. Please contact your vendor.";
        private const string MSG_LDK_ERR_NOT_INITIALIZED = "Licensing Component is not initialized. Please contact your vendor.";

        /// <summary>
        /// Used as the header of every dialog this class shows.
        /// </summary>
        private const string strTitle = "Landmark Imaging License";
        private const string strHdwKeyMessage = "This is your hardware key. Please go to the following web site and obtain a license key using this hardware key.";
        private const string strRequestLicKeyMessage = "Please select your license file.";
        private const string strRequestAccessKeyMessage = "Please enter your access key.";
        private const string strConfigFileMessage = "Error reading deployment configuration file: " ;
        private const string strLicTypeMessage = "Do you want to install evaluation demo license?";
        private const string strLicAccKeyMessage = "Do you distribute individual access key to end user?";
        private const string strLicWayMessage = "License automatically?";
        private const int ForReading = 1;

        #endregion

        #region Public Functions
        /// <summary>
        /// Installs an evaluation license for the imaging components
        /// </summary>
        public static void EvalLicense()
        {
            // Passing true for forceEvaluation skips the evaluation prompt and every keyed
            // licensing step, so on success only the evaluation period is started before shutdown.
            ActivateLicense(true, false);
        }

        /// <summary>
        /// Licenses the imaging components with a hardware key and a license file
        /// </summary>
        public static void ManualLicense()
        {
            // With both flags false, the optional evaluation step runs first, then the access key,
            // hardware key and license file steps.
            ActivateLicense(false, false);
        }

        /// <summary>
        /// Licenses the imaging components automatically
        /// </summary>
        public static void AutoLicense()
        {
            // Setting autoLicense selects the GetLicKeyAuto path instead of asking the user for an
            // access key.
            ActivateLicense(false, true);
        }

        /// <summary>
        /// Works in three stages: load the config, optionally start an evaluation, then license
        /// automatically or by hand. Every failure shows a message and returns; a full success ends
        /// in the completion alert and Application.Current.Shutdown. The one exception is the early
        /// server success, which returns without shutting down.
        /// </summary>
        private static void ActivateLicense(bool forceEvaluation, bool autoLicense)
        {
            // Everything, including component creation, file reading and Process.Start, runs
            // inside this try, so no exception leaves the method.
            try
            {
                string strMessage = "";
                // Never set on the automatic path, so both GetLicKeyAuto calls there receive an
                // empty access key.
                string strAccessKey = "";
                string strHdwKey = "";
                string fileContents = "";
                string strFilename = "";
                // Serves as the outcome flag after each switch: Error means stop, and Information
                // lets the flow continue.
                System.Windows.Forms.MessageBoxIcon messageIcon = System.Windows.Forms.MessageBoxIcon.Information;

                //create object and get settings
                AccuLicClientLib.DeploymentComponent lic = new AccuLicClientLib.DeploymentComponent();

                // The ?? guards against a null setting, and Trim makes a whitespace-only value
                // count as empty.
                string configFilePath = (Properties.Settings.Default.LicenseConfigPath ?? "").Trim();
                if (configFilePath == "")
                {
                    // Falls back to config.txt next to the running assembly; for example, a folder
                    // of C:\App becomes C:\App\config.txt. The EndsWith check avoids a doubled
                    // separator when GetDirectoryName returns a root such as C:\.
                    configFilePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    if (!configFilePath.EndsWith("\\")) { configFilePath += "\\"; }
                    configFilePath += "config.txt";
                }

                lic.ConfigPath = configFilePath;
                // ResultCode is read right after ConfigPath is assigned, so a non-zero code from
                // that assignment stops licensing before any evaluation or key step.
                if (lic.ResultCode != 0)
                {
                    RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = strConfigFileMessage + lic.ConfigPath + "!" });
                    return;
                }

                bool useEval = false;
                bool forceEval = false;
                // LicensePromptEval asks the user before starting an evaluation, and
                // LicenseForceEval starts one without asking.
                useEval = Properties.Settings.Default.LicensePromptEval;
                forceEval = Properties.Settings.Default.LicenseForceEval;

                // The caller's flag overrides the setting, so EvalLicense never shows the yes/no
                // prompt.
                if (forceEvaluation)
                    forceEval = true;

                // With neither setting on and no forced evaluation, this whole block is skipped
                // and licensing goes straight to the keyed steps.
                if (useEval || forceEval)
                {
                    // The || short-circuits, so when forceEval is true the prompt is not shown. If
                    // the user answers No, nothing is started and the flow continues to the keyed
                    // steps.
                    if (forceEval || (_messageBoxService.Show(strLicTypeMessage, strTitle, GenericMessageBoxButton.YesNo, null) == GenericMessageBoxResult.Yes))  //ask the end user
                    {
                        lic.StartEvalPeriod();  //activate the eval period
                        // ResultCode is an enum (it is compared to enumLdkErrorCodes.LDK_SUCCESS
                        // further down), and the int cast lets the cases use plain numbers. Codes
                        // without a case, such as 2, fall to default and show the general error.
                        switch ((int)lic.ResultCode)
                        {
                            case 0://LDK_SUCCESS
                                strMessage = MSG_LDK_SUCCESS;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Information;
                                break;
                            case 1://LDK_ERR_GENERAL
                                strMessage = MSG_LDK_ERR_GENERAL;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 3://LDK_ERR_REGISTRY_ACCESS
                                strMessage = MSG_LDK_ERR_REGISTRY_ACCESS;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 13://LDK_ERR_NO_CONFIG_FILE
                                strMessage = MSG_LDK_ERR_NO_CONFIG_FILE;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 14://LDK_ERR_INVALID_CONFIG_FILE
                                strMessage = MSG_LDK_ERR_INVALID_CONFIG_FILE;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 15://LDK_ERR_NOT_INITIALIZED
                                strMessage = MSG_LDK_ERR_NOT_INITIALIZED;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            default:
                                strMessage = MSG_LDK_ERR_GENERAL;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                        }
                        RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = strMessage });
                        // On success the flow continues. For example, a ManualLicense call with
                        // LicenseForceEval set starts the evaluation, shows the success alert, and
                        // then still goes on to the access key prompt below.
                        if (messageIcon == System.Windows.Forms.MessageBoxIcon.Error)
                            return;
                    }
                }

                // An EvalLicense call skips all keyed licensing and goes straight to the
                // completion alert and shutdown.
                if (!forceEvaluation)
                {
                    if (autoLicense)
                    {
                        bool useDPS = false;
                        // The LicenseUseDPS setting decides whether an extra server-based attempt
                        // runs before the general automatic request.
                        useDPS = Properties.Settings.Default.LicenseUseDPS;

                        if (useDPS)
                        {
                            // The server URL starts as this placeholder and is replaced only when
                            // the LicenseDPSURL setting is not blank after trimming.
                            lic.srvURL = "please place the DPS URL here";

                            if ((Properties.Settings.Default.LicenseDPSURL ?? "").Trim() != "")
                            {
                                lic.srvURL = (Properties.Settings.Default.LicenseDPSURL ?? "").Trim();
                            }

                            // Only when the placeholder was not replaced is the early
                            // GetLicKeyAuto call made. Its success shows a notice and returns
                            // without the completion alert or shutdown; any other result falls
                            // through to the general attempt below.
                            if (lic.srvURL == "please place the DPS URL here")
                            {
                                lic.GetLicKeyAuto(strAccessKey);
                                if (lic.ResultCode == AccuLicClientLib.enumLdkErrorCodes.LDK_SUCCESS)
                                {
                                    strMessage = MSG_LDK_SUCCESS;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Information;
                                    _messageBoxService.Show(strMessage, strTitle);
                                    return;
                                }
                            }
                        }

                        // Clears the access key again, so the general attempt always requests a
                        // key with an empty string.
                        strAccessKey = "";
                        lic.GetLicKeyAuto(strAccessKey);

                        // This switch has the widest set of cases, since the automatic request can
                        // fail on the connection, lockout, hardware id or keys. For example, code
                        // 4 shows the lockout text, while code 5 has no case here and shows the
                        // general error.
                        switch ((int)lic.ResultCode)
                        {
                            case 0://LDK_SUCCESS
                                strMessage = MSG_LDK_SUCCESS;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Information;
                                break;
                            case 1://LDK_ERR_GENERAL
                                strMessage = MSG_LDK_ERR_GENERAL;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 2://LDK_ERR_INET_CONN_BROKEN
                                strMessage = MSG_LDK_ERR_INET_CONN_BROKEN;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 3://LDK_ERR_REGISTRY_ACCESS
                                strMessage = MSG_LDK_ERR_REGISTRY_ACCESS;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 4://LDK_ERR_LOCKOUT
                                strMessage = MSG_LDK_ERR_LOCKOUT;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 6://LDK_ERR_HDW_ID_QUERY
                                strMessage = MSG_LDK_ERR_HDW_ID_QUERY;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 7://LDK_ERR_HDW_ID_RELEASE
                                strMessage = MSG_LDK_ERR_HDW_ID_RELEASE;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 10://LDK_ERR_NO_ACCESS_KEY
                                strMessage = MSG_LDK_ERR_NO_ACCESS_KEY;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 11://LDK_ERR_INVALID_ACCESS_KEY
                                strMessage = MSG_LDK_ERR_INVALID_ACCESS_KEY;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 8://LDK_ERR_NO_LICENSE_KEY
                                strMessage = MSG_LDK_ERR_NO_LICENSE_KEY;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 9://LDK_ERR_INVALID_LICENSE_KEY
                                strMessage = MSG_LDK_ERR_INVALID_LICENSE_KEY;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 12://LDK_ERR_INVALID_SOLUTION_NAME
                                strMessage = MSG_LDK_ERR_INVALID_SOLUTION_NAME;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 13://LDK_ERR_NO_CONFIG_FILE
                                strMessage = MSG_LDK_ERR_NO_CONFIG_FILE;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 14://LDK_ERR_INVALID_CONFIG_FILE
                                strMessage = MSG_LDK_ERR_INVALID_CONFIG_FILE;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            case 15://LDK_ERR_NOT_INITIALIZED
                                strMessage = MSG_LDK_ERR_NOT_INITIALIZED;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                            default:
                                strMessage = MSG_LDK_ERR_GENERAL;
                                messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                break;
                        }
                        RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = strMessage });
                        // An Error result ends the method; success falls through to the completion
                        // alert and shutdown.
                        if (messageIcon == System.Windows.Forms.MessageBoxIcon.Error)
                            return;
                    }
                    else
                    {
                        // Get Access Key
                        strAccessKey = Main.InputBox(strRequestAccessKeyMessage, strTitle, "");
                        // Rejects a null, empty or whitespace-only entry before the component is
                        // called, using the message box service rather than an alert.
                        if ((strAccessKey ?? "").Trim() == "")
                        {
                            _messageBoxService.Show("Invalid Access Key", strTitle);
                            return;
                        }

                        //Get Hardware key
                        strHdwKey = lic.GetHdwKey(strAccessKey);

                        // GetHdwKey returns the hardware key text and reports its outcome through
                        // ResultCode, which is checked before the key is used.
                        if (lic.ResultCode != 0)
                        {
                            // Only picks the alert text. Every branch reaches the alert and the
                            // unconditional return below, so the icon value has no effect on the
                            // outcome here.
                            switch ((int)lic.ResultCode)
                            {
                                case 1://LDK_ERR_GENERAL
                                    strMessage = MSG_LDK_ERR_GENERAL;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 6://LDK_ERR_HDW_ID_QUERY
                                    strMessage = MSG_LDK_ERR_HDW_ID_QUERY;
                                    break;
                                case 10://LDK_ERR_NO_ACCESS_KEY
                                    strMessage = MSG_LDK_ERR_NO_ACCESS_KEY;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 11://LDK_ERR_INVALID_ACCESS_KEY
                                    strMessage = MSG_LDK_ERR_INVALID_ACCESS_KEY;
                                    break;
                                case 12://LDK_ERR_INVALID_SOLUTION_NAME
                                    strMessage = MSG_LDK_ERR_INVALID_SOLUTION_NAME;
                                    break;
                                case 13://LDK_ERR_NO_CONFIG_FILE
                                    strMessage = MSG_LDK_ERR_NO_CONFIG_FILE;
                                    break;
                                case 14://LDK_ERR_INVALID_CONFIG_FILE
                                    strMessage = MSG_LDK_ERR_INVALID_CONFIG_FILE;
                                    break;
                                case 15://LDK_ERR_NOT_INITIALIZED
                                    strMessage = MSG_LDK_ERR_NOT_INITIALIZED;
                                    break;
                                default:
                                    strMessage = MSG_LDK_ERR_GENERAL;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                            }
                            RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = strMessage });
                            return;
                        }
                        else
                        {
                            //Get hardware key submission URL
                            string hdwKeyURL = (Properties.Settings.Default.LicenseHKURL ?? "").Trim();
                            // An empty LicenseHKURL setting falls back to the built-in submission
                            // page address.
                            if (hdwKeyURL == "")
                            {
                                hdwKeyURL = "https://licensing.drarivan.com/v1/WebDeployUser/WebDeployUser.aspx";
                            }

                            bool launchURL = false;
                            // The LicenseLaunchURL setting decides whether the submission page is
                            // opened for the user or only shown as text in the prompt.
                            launchURL = Properties.Settings.Default.LicenseLaunchURL;

                            string strInput = strHdwKeyMessage;
                            //display Hardware key
                            if (!launchURL)
                            {
                                // When the page will not be opened, its address is added to the
                                // prompt after a blank line so the user can go there by hand.
                                strInput += "\n\n" + hdwKeyURL;
                            }
                            // The hardware key is passed as the input box's default value, so it
                            // appears in the box for the user to copy.
                            string strAnswer = Main.InputBox(strInput, strTitle, strHdwKey);

                            // Runs only after the input box closes, so the page opens once the
                            // hardware key has been shown.
                            if (launchURL)
                            {
                                // Process.Start on a URL string hands it to the shell, which opens
                                // it with the default handler.
                                Process.Start(hdwKeyURL);
                            }

                            //Read the license key from file
                            OpenFileDialog openFileDialog = new OpenFileDialog();
                            // Only *.txt files are listed in the dialog.
                            openFileDialog.Filter = "All Files (*.txt) | *.txt";
                            openFileDialog.Title = strRequestLicKeyMessage;
                            // If the dialog is cancelled, fileContents stays empty and that empty
                            // string is still assigned to LicKey below, so ResultCode decides what
                            // the user sees.
                            if (System.Windows.Forms.DialogResult.OK == openFileDialog.ShowDialog())
                            {
                                strFilename = openFileDialog.FileName;
                                if (strFilename != "")
                                {
                                    // The whole file is taken as the license key text; a read
                                    // failure is caught by the outer handler and shown as an
                                    // exception alert.
                                    fileContents = File.ReadAllText(strFilename);
                                }
                            }

                            //Submit the license key
                            lic.LicKey = fileContents;

                            // ResultCode is read right after LicKey is assigned, so that
                            // assignment is the submission step. Hardware incompatibility (code 5)
                            // has a specific message only on this path.
                            switch ((int)lic.ResultCode)
                            {
                                case 0://LDK_SUCCESS
                                    strMessage = MSG_LDK_SUCCESS;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Information;
                                    break;
                                case 1://LDK_ERR_GENERAL
                                    strMessage = MSG_LDK_ERR_GENERAL;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 3://LDK_ERR_REGISTRY_ACCESS
                                    strMessage = MSG_LDK_ERR_REGISTRY_ACCESS;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 5://LDK_ERR_HDW_INCOMPATIBLE
                                    strMessage = MSG_LDK_ERR_HDW_INCOMPATIBLE;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 8://LDK_ERR_NO_LICENSE_KEY
                                    strMessage = MSG_LDK_ERR_NO_LICENSE_KEY;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 9://LDK_ERR_INVALID_LICENSE_KEY
                                    strMessage = MSG_LDK_ERR_INVALID_LICENSE_KEY;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 12://LDK_ERR_INVALID_SOLUTION_NAME
                                    strMessage = MSG_LDK_ERR_INVALID_SOLUTION_NAME;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 13://LDK_ERR_NO_CONFIG_FILE
                                    strMessage = MSG_LDK_ERR_NO_CONFIG_FILE;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 14://LDK_ERR_INVALID_CONFIG_FILE
                                    strMessage = MSG_LDK_ERR_INVALID_CONFIG_FILE;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                case 15://LDK_ERR_NOT_INITIALIZED
                                    strMessage = MSG_LDK_ERR_NOT_INITIALIZED;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                                default:
                                    strMessage = MSG_LDK_ERR_GENERAL;
                                    messageIcon = System.Windows.Forms.MessageBoxIcon.Error;
                                    break;
                            }
                            RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = strMessage });
                            // An Error result stops here; success falls through to the shared
                            // completion alert.
                            if (messageIcon == System.Windows.Forms.MessageBoxIcon.Error)
                                return;
                        }
                    }
                }
                //display message upon successfully licensed
                RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = "Drarivan Image Licensing Completed Successfully.\n\nLandmark will now close for changes to take effect, please re-start Landmark. " });
                // Reached after any successful path except the early server success. The alert
                // above tells the user to restart, and the application is shut down so the new
                // license takes effect on the next start.
                Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace in the alert, and the
                // method returns normally after it.
                RadWindow.Alert(new DialogParameters { Owner = Application.Current.MainWindow, Header = strTitle, Content = "Exception Occured while Licensing Drarivan Imaging Components:\n\n" + ex.ToString() });
            }
        }

        #endregion
    }

}
