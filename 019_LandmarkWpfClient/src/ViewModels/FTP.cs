using System;
using System.IO;
using System.Net;
using System.Linq;
using Landmark.Infrastructure.CrossCutting.Utility.FTP;

namespace Landmark.Wpf.Client.ViewModels
{
    public static class FTP
    {
        /// <summary>
        /// Upload a local file to the FTP server.
        /// </summary>
        /// <remarks>
        /// This function is not streaming friendly, because the entire file is read 
        /// into a buffer before uploading to the ftp server.
        /// </remarks>
        /// <param name="inFTPServerAndPath">e.g        ftp://ftp.server.example/directory/subdirectory</param>
        /// <param name="inFullPathToLocalFile">e.g.    c:\temp\testfile.txt</param>
        /// <param name="inUsername"></param>
        /// <param name="inPassword"></param>
        public static void Upload(string inFTPServerAndPath, string inFullPathToLocalFile, string inUsername, string inPassword)
        {
            string onlyFileName = System.IO.Path.GetFileName(inFullPathToLocalFile);

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(inFTPServerAndPath + "/" + onlyFileName);
            request.Method = WebRequestMethods.Ftp.UploadFile;

            request.Credentials = new NetworkCredential(inUsername, inPassword);
            request.UsePassive = true;
            // Binary mode sends the bytes unaltered, with no line-ending translation; KeepAlive
            // false closes the control connection after this request.
            request.UseBinary = true;
            request.KeepAlive = false;

            //Copy the contents of the file to the request stream.
            FileStream file = System.IO.File.OpenRead(inFullPathToLocalFile);
            byte[] fileContents = new byte[file.Length];
            file.Read(fileContents, 0, fileContents.Length);
            file.Close();

            Stream requestStream = request.GetRequestStream();
            int curindex = 0;
            // Writes in chunks of at most 2048 bytes, and the last chunk shrinks to the remainder.
            // For example, 5000 bytes go out as 2048, 2048 and 904. For an empty file the chunk is
            // 0 and the loop writes nothing.
            int chunk = fileContents.Length > 2048 ? 2048 : fileContents.Length;
            while (curindex < fileContents.Length)
            {
                requestStream.Write(fileContents, curindex, chunk);
                curindex += chunk;
                chunk = (fileContents.Length - curindex) < chunk ? (fileContents.Length - curindex) : chunk;
            }
            requestStream.Close();
        }

        public static void Upload(string inFTPServerAndPath, FileStream localFile, string inUsername, string inPassword)
        {
            // The request URI is inFTPServerAndPath plus a slash and the file name taken from
            // localFile.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(inFTPServerAndPath + "/" + System.IO.Path.GetFileName(localFile.Name));
            request.Method = WebRequestMethods.Ftp.UploadFile;

            request.Credentials = new NetworkCredential(inUsername, inPassword);
            request.UsePassive = true;
            request.UseBinary = true;
            request.KeepAlive = false;

            //Copy the contents of the file to the request stream.
            
            byte[] fileContents = new byte[localFile.Length];
            localFile.Read(fileContents, 0, fileContents.Length);
            // localFile is closed here, so the caller cannot use the stream after this call.
            localFile.Close();

            Stream requestStream = request.GetRequestStream();
            int curindex = 0;
            int chunk = fileContents.Length > 2048 ? 2048 : fileContents.Length;
            while (curindex < fileContents.Length)
            {
                requestStream.Write(fileContents, curindex, chunk);
                curindex += chunk;
                chunk = (fileContents.Length - curindex) < chunk ? (fileContents.Length - curindex) : chunk;
            }
            requestStream.Close();
        }

        /// <summary>
        /// Ideally ftpServerAndPath will contain a fully qualified ftp address, including
        ///     a path:
        ///     ftp://ftp.server.example/path/to/files
        /// Problems arise when only the server name is provided:
        ///     ftp://ftp.server.example
        ///     ftp.server.example
        /// In which case, use this function to break the ftp address into server and path, 
        /// defaulting path to an empty string if it doesn't already have a value.  
        /// </summary>
        /// <param name="ftpServerAndPath"></param>
        /// <returns>string[server,path]</returns>
        public static string[] SplitFtpServerAndPath(string ftpServerAndPath)
        {
            string[] retval = new string[2];
            if (ftpServerAndPath.StartsWith("ftp://", StringComparison.CurrentCultureIgnoreCase))
            {
                if (ftpServerAndPath.Length > 5)
                {
                    ftpServerAndPath = ftpServerAndPath.Substring(6);
                }
            }

            int indexOfPath = ftpServerAndPath.IndexOf("/");
            string server = ftpServerAndPath;
            string path = "";
            if (indexOfPath > 0)
            {
                server = ftpServerAndPath.Substring(0, indexOfPath);
                path = ftpServerAndPath.Substring(indexOfPath);
            }
            retval[0] = server;
            retval[1] = path;
            return retval;
        }

        public static string GetFtpServer(string ftpServerAndPath)
        {
            string retval = ftpServerAndPath;
            // SplitFtpServerAndPath always returns two elements, so this yields the server part.
            string[] ftpParms = SplitFtpServerAndPath(ftpServerAndPath);
            if (ftpParms != null ? ftpParms.Count() > 0 : false)
            {
                retval = ftpParms[0];
            }

            return retval;
        }

        public static string GetFtpPath(string ftpServerAndPath)
        {
            string retval = "";

            string[] ftpParms = SplitFtpServerAndPath(ftpServerAndPath);
            if (ftpParms != null ? ftpParms.Count() == 2 : false)
            {
                retval = ftpParms[1];
            }

            return retval;
        }

        /// <summary>
        /// Counts success as being able to list the path's directory. Any exception gives false
        /// with no detail, whether from bad credentials, an unknown host or a missing path.
        /// </summary>
        public static bool TestConnection(string ftpServerAndPath, string username, string password)
        {
            bool retval = false;

            try
            {
                string server = GetFtpServer(ftpServerAndPath);
                string path = GetFtpPath(ftpServerAndPath);
                FTPSettings ftpSettings = FTPSettings.Create(server, username, password, null, false, true, "None", null, 0, false);

                FTPWrap.ListDirectory(ftpSettings, path);
                retval = true;
            }
            catch (Exception)
            {
                retval = false;
            }

            return retval;
        }
    }

}
