/*
 * Sets up the WPF application. The constructor hooks startup, exit and both unhandled-exception
 * sources, and startup runs InitImGear to license ImageGear and register its file format filters.
 * Dispatcher exceptions go through ShowUnhandeledException, which marks them handled and silently
 * drops a few recognised message and stack-trace patterns before passing the rest to
 * HandleExcpetion. AppDomain exceptions go straight to HandleExcpetion, which logs through LogInfo
 * and then shows the error in a chain of fallback dialogs. Logging settings are read once from app
 * settings into static fields, and file writes are serialised by a shared lock.
 */
using ImageGear.Core;
using ImageGear.Evaluation;
using ImageGear.Formats;
using ImageGear.Formats.PDF;
using ImageGear.Windows.Forms;
using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;
using Window = System.Windows.Window;

namespace PrintDoc
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {

        #region delegates
        public delegate void InitializeDelegate();

        /// <summary>
        /// Signature of a format factory such as ImGearOffice.CreateWordFormat; AddFormat receives
        /// the factory itself, so the factory call runs inside AddFormat's try block and its
        /// failures are caught there.
        /// </summary>
        public delegate IImGearFormat InsertDelegate();
        #endregion

        /// <summary>
        /// Subscribing in the constructor attaches every handler before the Startup event fires, so
        /// errors from the first code the application runs are already routed to them.
        /// </summary>
        public App(): base()
        {
            Startup += App_Startup;
            Exit += App_Exit;
            Dispatcher.UnhandledException += AppDispatcherUnhandledException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            
        }

        /// <summary>
        /// Receives exceptions from any thread that nothing else caught; ExceptionObject is cast to
        /// Exception and IsTerminating is passed on as the shuttingdown argument.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            HandleExcpetion((Exception) e.ExceptionObject, e.IsTerminating);
        }

        #region exception handling

        private void AppDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            ShowUnhandeledException(e);
        }

        /// <summary>
        /// Setting Handled to true keeps the dispatcher from ending the application after the
        /// exception. Recognised cases then return with no log entry and no dialog, and everything
        /// else goes on to HandleExcpetion.
        /// </summary>
        public void ShowUnhandeledException(DispatcherUnhandledExceptionEventArgs e)
        {
            e.Handled = true;
            if (e != null && e.Exception != null)
            {
                // Matches a null-reference exception whose Source is ImageGear's core assembly and
                // whose stack trace, lower-cased on both sides, passes through ImGearPageDisplay.
                if (e.Exception.Message == "Object reference not set to an instance of an object." &&
                    e.Exception.Source == "ImageGear19.Core" &&
                    (e.Exception.StackTrace ?? "").Trim().ToLower().IndexOf(
                        "ImageGear.Display.ImGearPageDisplay".ToLower()) > -1)
                {
                    //known error in ImageGear control put in place during development of ImageMagick addons for JPG and HEIC.
                    return;
                }

                // Any exception whose stack trace passes through the report viewer assembly named
                // here is dropped before logging.
                if (e.Exception.StackTrace.Contains("SAPBusinessObjects.WPF.Viewer"))
                {
                    return;
                }

                if (e.Exception.Message.Contains("LocalDataStoreSlot storage has been freed") &&
                    e.Exception.StackTrace.Contains("GlobalHotKey"))
                {
                    //this is a known error from the global hotkey wrapper when it closes. (takes some versions of that to fix it.)
                    return;
                }

                // Exceptions carrying the Windows "not enough quota" message are dropped with no
                // log entry and no dialog.
                if (e.Exception.Message.Contains("Not enough quota is available to process this command"))
                {
                    return;
                }
            }

            HandleExcpetion(e.Exception);
        }

        /// <summary>
        /// When true, HandleExcpetion returns at once, so nothing is logged or shown.
        /// </summary>
        public static bool ShuttingDown { get; set; }

        /// <summary>
        /// Logs the exception between marker lines, then shows it unless it matches the report
        /// viewer or hotkey patterns. Logging failures are swallowed so they cannot keep the dialog
        /// from appearing.
        /// </summary>
        public static void HandleExcpetion(Exception ex, bool shuttingdown = false)
        {
            if (ShuttingDown) return;
            try
            {
                LogInfo("!!!!!!! Exception !!!!!!!!");
                LogInfo(ex.ToString());
                LogInfo("!!!!!!!!!!!!!!!!!!!!!!!!!!");
            }
            catch { }

            // Report viewer exceptions fall into this empty branch: they have been logged above,
            // but no dialog is shown.
            if ((ex.Message == "Object reference not set to an instance of an object." &&
                 ex.Source == "SAPBusinessObjects.WPF.Viewer") ||
                (ex.StackTrace.Contains("SAPBusinessObjects.WPF.Viewer")))
            {
            }
            else if (ex.Message.Contains("LocalDataStoreSlot storage has been freed") &&
                     ex.StackTrace.Contains("GlobalHotKey"))
            {
                //this is a known error from the global hotkey wrapper when it closes. (takes some versions of that to fix it.)
                return;
            }
            else
            {
                // Dialog fallbacks: the custom ExceptionViewer first, then ImageGear's exception
                // window, then a plain MessageBox with the full text. Each is tried only if the
                // previous one threw.
                try
                {
                    var exceptionViewer = new ExceptionViewer("An unhandled exception occurred in Contoso External Printing", ex);
                    exceptionViewer.ShowDialog();
                }
                catch
                {
                    try
                    {
                        ImGearWinForms.ShowExceptionInfo(null, ex);
                    }
                    catch
                    {
                        MessageBox.Show(ex.ToString(), "An unhandled exception occurred in Contoso External Printing");
                    }
                }
            }

        }
        #endregion

        #region Logging
        /// <summary>
        /// _loggingOn and _path are filled lazily by IsLoggingOn; _settingLoaded records that app
        /// settings were read, so config changes after the first read are not seen.
        /// </summary>
        private static bool _loggingOn;
        /// <summary>
        /// Guards LogInfo's file writes so that concurrent calls do not open the same log file at
        /// the same time.
        /// </summary>
        private static object _locker = new object();
        private static bool _settingLoaded = false;
        private static string _path;

        /// <summary>
        /// Reads settings on the first call only. Logging is on only when "logging" equals "true",
        /// ignoring case, and a missing value turns it off. "logpath" is trimmed, and a missing
        /// value is stored as empty.
        /// </summary>
        public static bool IsLoggingOn()
        {
            if (!_settingLoaded)
            {
                string setting = System.Configuration.ConfigurationManager.AppSettings["logging"];
                if (setting != null && setting.ToLower() == "true")
                    _loggingOn = true;
                else
                    _loggingOn = false;

                var pathsetting = System.Configuration.ConfigurationManager.AppSettings["logpath"];
                _path = (pathsetting ?? "").Trim();
                _settingLoaded = true;
            }

            return _loggingOn;
        }

        /// <summary>
        /// Returns the configured log path when one is set. Otherwise it adds a backslash to the
        /// local application data folder if one is missing, then appends a fixed subfolder ending
        /// in AppLogs\.
        /// </summary>
        public static string LogPath()
        {
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            if (!_path.IsEmpty()) return _path;

            if (path.Right(1) != "\\") path += "\\";
            path += "ContosoPrinting\\AppLogs\\";
            return path;
        }

        /// <summary>
        /// Working set in whole megabytes, truncated by integer division: 157,286,400 / 1024 / 1024
        /// = 150, giving "150MB". If reading the value throws, an empty string is returned.
        /// </summary>
        public static string ProgramMemoryUsage()
        {
            try
            {
                long workingSetMemory = System.Environment.WorkingSet;
                long megabytes = workingSetMemory / 1024 / 1024;
                return megabytes.ToString() + "MB";
            }
            catch { return ""; }
        }

        /// <summary>
        /// Appends one line, prefixed with a millisecond timestamp and the memory figure, to a file
        /// whose name holds the current date in yyyy-MM-dd form, so each day gets a new file. Every
        /// failure, including directory creation, is swallowed.
        /// </summary>
        public static void LogInfo(string info)
        {

            try
            {
                lock (_locker)
                {
                    if (!IsLoggingOn()) return;
                    string path = LogPath();
                    if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                    string fn = path + "\\applog " + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";

                    string mem = ProgramMemoryUsage();
                    info = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff") + "  " + mem + "  " + info;

                    // File.AppendText also creates a missing file, so both branches yield a writer
                    // at the end of the file. The writer is closed inside the lock so the next
                    // caller can open the file.
                    StreamWriter tw;
                    if (File.Exists(fn))
                    {
                        tw = File.AppendText(fn);
                    }
                    else
                    {
                        tw = File.CreateText(fn);
                    }

                    tw.WriteLine(info);
                    tw.Close();
                    tw.Dispose();
                    tw = null;
                }
            }
            catch
            { }
        }
        #endregion


        #region initialize Imagegear

        /// <summary>
        /// Startup handler; all ImageGear licensing and format registration happens here, once per
        /// run.
        /// </summary>
        private void App_Startup(object sender, StartupEventArgs e)
        {
            InitImGear();
        }

        /// <summary>
        /// Order matters: the license is set before the format libraries are initialized, and
        /// ImGearPDF.Initialize runs before AddFormat registers the Word format. Any exception is
        /// caught here; errors whose text mentions a license are shown only on development
        /// machines, and all others are always shown.
        /// </summary>
        public void InitImGear()
        {
            var devbox = false;
            try
            {
                devbox = true;
                if (devbox)
                {
                    {
                        // Development mode is chosen only by matching this machine's name against
                        // fixed names; every other machine takes the deployment license.
                        string upperstring = System.Environment.MachineName;
                        if (upperstring != null && (
                            upperstring.ToUpper().IndexOf("DEV-PC-01") > -1
                            || upperstring == "MEETINGPC"
                            || upperstring.ToLower() == "dev-pc-02"
                            )
                        )
                        {
                            devbox = true;
                        }
                        else
                        {
                            devbox = false;
                        }
                    }
                }

                if (devbox)
                {
                    UseDevelopmentLicense();
                }
                else
                {
                    // Setting license for deployed projects is absolutely required
                    UseDeploymentLicense();
                }

                // We need file I/O so we'll initialize the Common Formats
                ImGearCommonFormats.Initialize();
                ImGearCameraRawFormats.Initialize();
                ImGearCommonFormats.Initialize();
                ImGearAdvancedFormats.Initialize();

                //## Add the Document Format class to the collection of image file formats so 
                //              ## that the image viewer application can load .pdf
                //## See more detail on PDF Formats in the PDF readme file.
                ImGearFileFormats.Filters.Insert(0, ImGearPDF.CreatePDFFormat());
                // Each Insert at index 0 goes ahead of the already registered filters, so the
                // PostScript filter, inserted last, ends up first and PDF second.
                ImGearFileFormats.Filters.Insert(0, ImGearPDF.CreatePSFormat());

                // Initialize PDF format
                ImGearPDF.Initialize();

                // After initializing the Documents library, initialize the Office format.
                // If you fail to check for exceptions, errors may be lost.
                AddFormat(ImageGear.Formats.Office.ImGearOffice.CreateWordFormat, "DOCX");

                // Set the AddWarning delegate
                ImGearWarning.AddWarning = ImGearWinForms.AddWarning;

                ImGearWinForms.RegisterExceptionHandler();

            }
            catch (Exception ex)
            {
                // Searches the whole ex.ToString(), including the stack trace and any inner
                // exceptions, for "license" in lower case.
                if (ex.ToString().ToLower().Trim().IndexOf("license") > -1)
                {
                    if (devbox)
                        MessageBox.Show(ex.ToString());
                }
                else
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Initializes the evaluation manager and sets a solution name chosen by process bitness.
        /// Errors go to a message box instead of being thrown, so InitImGear goes on with format
        /// setup.
        /// </summary>
        public void UseDevelopmentLicense()
        {
            try
            {
                // Set license to development license
                ImGearEvaluationManager.Initialize();

                // Set license to development license
                if (IntPtr.Size == 8) //IntPtr.Size == 8 is a 64 bit process
                {
                    ImGearLicense.SetSolutionName("DrariVan 5-41-19");
                }
                else
                {
                    ImGearLicense.SetSolutionName("DrariVan 5-40-19");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Sets the deployment solution name and key. Like UseDevelopmentLicense, it reports a
        /// failure in a message box and returns normally.
        /// </summary>
        public void UseDeploymentLicense()
        {
            try
            {
                //Use with deployment
                ImGearLicense.SetSolutionName("YOUR_SOLUTION_NAME");
                ImGearLicense.SetSolutionKey(0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// A missing native DLL or a failing factory disables only this one format, with a warning
        /// that names formatName; a null format is skipped without a message. Add appends, so this
        /// format comes after the filters inserted at index 0.
        /// </summary>
        public static void AddFormat(InsertDelegate dlgt, string formatName)
        {
            try
            {
                IImGearFormat format = dlgt();
                if (format != null)
                {
                    ImGearFileFormats.Filters.Add(format);
                }
            }
            catch (DllNotFoundException)
            {
                MessageBox.Show(string.Format("{0} DLL can not be found. {0} image support will be disabled.", formatName), "Warning");
            }
            catch (Exception)
            {
                MessageBox.Show(string.Format("Failed to initialize {0} format. {0} image support will be disabled.", formatName), "Warning");
            }
        }
        #endregion
    }

}
