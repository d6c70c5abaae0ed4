/*
 * Appends timestamped, level-tagged lines to a UTF-8 log file named from the registry install path
 * and the running assembly's name. The constructor fixes the file name and may write a creation
 * line. Each public level method goes through WriteFormattedLog and then WriteLine, which opens,
 * appends and closes the file on every call.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

namespace PayGuardian {
    public class SimpleLogger {
		[Flags]
    	private enum LogLevel {
	        TRACE, 
	        INFO, 
	        DEBUG, 
	        WARNING, 
	        ERROR, 
	        FATAL
	    };

        private string DatetimeFormat;
        private string Filename;
	
		public SimpleLogger(bool append = false) {
			DatetimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

            // For example, a Path of D:\App and an assembly named Tool give D:\App\log\Tool.log;
            // only C:\temp\ is created below, so the log folder must already exist.
            Filename = RegistryUtil.GetKey()+ @"\log\" + Assembly.GetExecutingAssembly().GetName().Name  + @".log";
			
            string smallFilename = @"C:\temp\";
            if (!Directory.Exists(smallFilename))
            {                
                Directory.CreateDirectory(smallFilename);
            }
            string logCreatedMsg = Filename + " is created.";
			// The creation line is written when the file is missing or append is false; both
			// writes append, so an existing file is never truncated.
			if (!File.Exists(Filename))
			{
				WriteLine(DateTime.Now.ToString(DatetimeFormat) + " " + logCreatedMsg, true);
			}
            else if (!append)
			{
				WriteLine(DateTime.Now.ToString(DatetimeFormat) + " " + logCreatedMsg, true);
			}
		}
		
		public void Debug(string text) {
			WriteFormattedLog(LogLevel.DEBUG, text);
		}
		
		public void Error(string text) {
			WriteFormattedLog(LogLevel.ERROR, text);
		}
		
		public void Fatal(string text) {
			WriteFormattedLog(LogLevel.FATAL, text);
		}
		
		public void Info(string text) {			
			WriteFormattedLog(LogLevel.INFO, text);
		}
		
		public void Trace(string text) {
			WriteFormattedLog(LogLevel.TRACE, text);
		}
		
		public void Warning(string text) {			
			WriteFormattedLog(LogLevel.WARNING, text);
		}
		
		private void WriteFormattedLog(LogLevel level, string text) {
			string pretext;			
			switch (level) {
			case LogLevel.TRACE:
				// Tags are padded so every prefix tag is ten characters, e.g. "[INFO]    " and
				// "[WARNING] ", keeping messages aligned.
				pretext = DateTime.Now.ToString(DatetimeFormat) + " [TRACE]   ";
				break;
			case LogLevel.INFO:
				pretext = DateTime.Now.ToString(DatetimeFormat) + " [INFO]    ";
				break;
			case LogLevel.DEBUG:
				pretext = DateTime.Now.ToString(DatetimeFormat) + " [DEBUG]   ";
				break;
			case LogLevel.WARNING:
				pretext = DateTime.Now.ToString(DatetimeFormat) + " [WARNING] ";
				break;
			case LogLevel.ERROR:
				pretext = DateTime.Now.ToString(DatetimeFormat) + " [ERROR]   ";
				break;
			case LogLevel.FATAL:
				pretext = DateTime.Now.ToString(DatetimeFormat) + " [FATAL]   ";
				break;
			default:
				pretext = "";
				break;
			}
			
			WriteLine(pretext + text);			
		}
		
		private void WriteLine(string text, bool append = true) {			
			try {
    			// Empty text still opens the file, creating it if absent, but writes nothing; I/O
    			// errors are rethrown to the caller.
    			using (StreamWriter writer = new StreamWriter(Filename, append, System.Text.Encoding.UTF8)) {
                    if (text != "") {
                        writer.WriteLine(text);
                    }
				}				
			}
			catch {
				throw;
			}
		}
    }
}
