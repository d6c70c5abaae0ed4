/*
 * Writes diagnostic lines to a daily text file in a configured folder or a per-user app-data
 * folder, and stays silent when logging is off or a write fails. The first IsLoggingOn call reads
 * the logging, loginorder, logpath and loggingprefix app settings and builds a private log4net
 * repository, and LogInfo checks it before each write. With loginorder on, lines are appended
 * synchronously to the file; otherwise each line gets a counter and timestamp and goes to log4net
 * on a pool thread.
 */
using log4net.Core;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using log4net.Layout;
using log4net.Filter;
using log4net.Appender;
using log4net.Config;
using log4net;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
using System.Configuration;
using Log4Net.Async;

namespace Landmark.Infrastructure.CrossCutting.Utility.Logging
{
    /// <summary>
    /// To provide internal trace logging when we don't want exceptions (they should have been handling in logic other way)
    /// </summary>
    public static class TraceLogging
    {
        static ILog log;
        private static Boolean _loggingOn = false;
        private static Boolean _logInOrder = false;
        /// <summary>
        /// Set only after SetupLog4Net returns, so if setup throws, the next call reads the
        /// settings again.
        /// </summary>
        private static Boolean _settingLoaded = false;
        private static readonly object _settingLock = new object();
        private static string _path = null;
        private static string _logPath = null;
        private const string repositoryName = "tracelogrepo";
        private const string loggerName = "tracelog";
        /// <summary>
        /// Bracketed tag put before each line; with no loggingprefix set, process id 4812 gives
        /// "[4812]".
        /// </summary>
        private static string _prefix = "";
       


        public static string LogPath {
            get {

                if (_logPath == null)
                {
                    string appData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    // A non-blank logpath setting is returned on every call without being cached;
                    // the default folder ends with a separator.
                    if (!String.IsNullOrWhiteSpace(_path)) return _path;
                    _logPath = Path.Combine(appData, @"Landmark\AppLogs\");
                }
                    return _logPath;
            }

        }

        public static Boolean IsLoggingOn()
        {
            // Double-checked lock: the outer test skips locking once settings are loaded, and the
            // inner test stops two threads from both creating the repository.
            if (_settingLoaded == false)
            lock (_settingLock)
            if (_settingLoaded == false)
            {
                string val = ConfigurationManager.AppSettings["logging"];
                // Only "true", in any letter case, turns a flag on; a missing or other value
                // leaves it off.
                if (val == null || val.ToLower() != "true") _loggingOn = false;
                else _loggingOn = true;
                val = ConfigurationManager.AppSettings["loginorder"];
                if (val == null || val.ToLower() != "true") _logInOrder = false;
                else _logInOrder = true;
                val = ConfigurationManager.AppSettings["logpath"];
                _path = val == null ? null : val.Trim();
                val = ConfigurationManager.AppSettings["loggingprefix"];
                _prefix = val == null ? null : val.Trim();
                if (string.IsNullOrWhiteSpace(_prefix))
                    _prefix = Process.GetCurrentProcess().Id.ToString();
                _prefix = "[" + _prefix + "]";

                SetupLog4Net();
                _settingLoaded = true;
            }
            return _loggingOn;
        }

        private static void SetupLog4Net()
        {
            // Log 4 Net stuff
            PatternLayout patternLayout2 = new log4net.Layout.PatternLayout(_prefix + " %message%newline");

            LevelMatchFilter ac_filter = new log4net.Filter.LevelMatchFilter();
            ac_filter.LevelToMatch = log4net.Core.Level.All;
            ac_filter.ActivateOptions();

            if (!System.IO.Directory.Exists(LogPath))
                System.IO.Directory.CreateDirectory(LogPath);
             // File holds only the folder, and the date pattern adds "applog ", the day and
             // ".txt". This is the same name LogInfoLogInOrder builds, so both modes share one
             // file per day. MinimalLock holds the file only while writing.
             var appender = new RollingFileAppender
            {
                File = LogPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar,
                DatePattern = @"'applog 'yyyy-MM-dd'.txt'",
                StaticLogFileName = false,
                RollingStyle = RollingFileAppender.RollingMode.Date,
                ImmediateFlush = true,
                AppendToFile = true,
                LockingModel = new log4net.Appender.FileAppender.MinimalLock(),
                Name = "tracelogappender"
            };
            appender.AddFilter(ac_filter);
            appender.Layout = patternLayout2;
            appender.ActivateOptions();

                var asyncAppender = new ParallelForwardingAppender();
                asyncAppender.ActivateOptions();
                // A named repository can be created only once, which the settings lock ensures;
                // writes look up the logger in it by name.
                BasicConfigurator.Configure(LogManager.CreateRepository(repositoryName), appender, asyncAppender);

        }

        /// <summary>
        /// Shared line counter; it stops at Int64.MaxValue instead of wrapping.
        /// </summary>
        public static long LineNumber = 0;

        public static void LogInfo(string info)
        {
            if (!IsLoggingOn()) return;
            if (_logInOrder)
                LogInfoLogInOrder(info);
            else
                LogInfoLogOutOfOrder(info);
        }

        private static void LogInfoLogOutOfOrder(string info)
        {

            try
            {
                if (!IsLoggingOn()) return;
                if (LineNumber < Int64.MaxValue)
                    LineNumber++;
                // Padded to 19 digits, e.g. 42 gives "[0000000000000000042]", so lines sort by
                // counter as text.
                string lineFormatted = @"[" + LineNumber.ToString(@"0000000000000000000") + @"]";
                // Counter and time are fixed on the caller's thread, while memory use and the
                // write happen later on a pool thread. Lines can therefore land out of call order,
                // yet be reordered by counter.
                lineFormatted = lineFormatted + @" " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff");

                // since we are on a separate thread
                Task.Run(() =>

                    LogManager.GetLogger(repositoryName, loggerName).Info(@" " + lineFormatted + @" " + OSVersionInfo.ProgramMemoryUsage() + @"  " + info)
                );
            }
            catch (Exception ex)
            {
                // Only failures raised before the task starts reach here; they go to the event log
                // under source "Landmark", and a failure there is dropped.
                try
                {
                    EventLog.WriteEntry("Landmark", ex.ToString(), EventLogEntryType.Error);
                }
                catch
                {
                }
            }
        }

        private static void LogInfoLogInOrder(string info)
        {

            try
            {
                if (!IsLoggingOn()) return;
                string _logPath = LogPath;

                if (!Directory.Exists(_logPath))
                    Directory.CreateDirectory(_logPath);
                var path = _logPath + "\\applog " + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"; // this ensures daily logs

                    string processMemoryUsage = OSVersionInfo.ProgramMemoryUsage();
                    // In-order lines carry prefix, time and memory use but no counter.
                    info = _prefix+" " + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff") + @"  " + processMemoryUsage + @"  " + info;
                    StreamWriter sw;
                    if (File.Exists(path))
                    {
                        sw = File.AppendText(path);
                   
                    }

                    else
                    {
                        
                        sw = File.CreateText(path);
                    }

                    sw.WriteLine(info);
                    // Closing after each line frees the file for the next write.
                    sw.Close();
                    sw.Dispose();
                    sw = null;
                 
            }
            catch
            {
            }
        }
    }
}
