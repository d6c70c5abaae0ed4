using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Landmark.Infrastructure.CrossCutting.Utility.FTP
{
    /// <summary>
    /// FTP transfers for the export services, over FtpWebRequest: Secure turns on explicit TLS,
    /// Passive picks passive mode, a PortNumber above 0 replaces the URL's port. Paths are
    /// relative to the settings' host URL.
    /// </summary>
    public static class FTPWrap
    {
        internal static FtpWebRequest Request(FTPSettings settings, string path, string method)
        {
            // a host given without scheme (the client's TestConnection passes the server part alone) is an FTP host
            var host = settings.HostURL.Contains("://") ? settings.HostURL : "ftp://" + settings.HostURL;
            var uri = new UriBuilder(new Uri(new Uri(host.TrimEnd('/') + "/"), path.TrimStart('/')));
            if (settings.PortNumber > 0)
                uri.Port = settings.PortNumber;
            var request = (FtpWebRequest)WebRequest.Create(uri.Uri);
            request.Method = method;
            request.Credentials = new NetworkCredential(settings.UserName, settings.Password);
            request.EnableSsl = settings.Secure;
            request.UsePassive = settings.Passive;
            return request;
        }

        /// <summary>
        /// Uploads the local file; with overwrite off an existing remote file is kept.
        /// </summary>
        public static void Upload(FTPSettings settings, string localFile, string remoteFile, bool overwrite)
        {
            if (!overwrite && FileExists(settings, remoteFile))
                return;
            var request = Request(settings, remoteFile, WebRequestMethods.Ftp.UploadFile);
            using (var source = File.OpenRead(localFile))
            using (var target = request.GetRequestStream())
                source.CopyTo(target);
            using (request.GetResponse()) { }
        }

        public static bool FileExists(FTPSettings settings, string remoteFile)
        {
            try
            {
                using (Request(settings, remoteFile, WebRequestMethods.Ftp.GetFileSize).GetResponse()) { }
                return true;
            }
            catch (WebException e) when ((e.Response as FtpWebResponse)?.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable)
            {
                return false;
            }
        }

        /// <summary>
        /// The names the remote folder lists (NLST), one a line.
        /// </summary>
        public static List<string> ListDirectory(FTPSettings settings, string path)
        {
            var names = new List<string>();
            using (var response = Request(settings, path.TrimEnd('/') + "/", WebRequestMethods.Ftp.ListDirectory).GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
                for (string line; (line = reader.ReadLine()) != null;)
                    names.Add(line);
            return names;
        }

        /// <summary>
        /// The remote file's bytes, and its text (UTF-8) unless bytesOnly is set.
        /// </summary>
        public static FTPFile DownloadFile(FTPSettings settings, string remoteFile, bool bytesOnly)
        {
            using (var response = Request(settings, remoteFile, WebRequestMethods.Ftp.DownloadFile).GetResponse())
            using (var stream = response.GetResponseStream())
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                var bytes = ms.ToArray();
                return new FTPFile
                {
                    FileNameandPath = remoteFile,
                    FileName = Path.GetFileName(remoteFile),
                    Bytes = bytes,
                    Data = bytesOnly ? null : Encoding.UTF8.GetString(bytes)
                };
            }
        }
    }

    /// <summary>
    /// An FTP session on one host and login, for uploads into folders it may have to create.
    /// </summary>
    public class FTPclient : IDisposable
    {
        private readonly FTPSettings _settings;

        public FTPclient(string host, string userName, string password)
        {
            _settings = new FTPSettings { HostURL = host, UserName = userName, Password = password, Passive = true };
        }

        public bool DirectoryExists(string directory)
        {
            try
            {
                using (FTPWrap.Request(_settings, directory.TrimEnd('/') + "/", WebRequestMethods.Ftp.ListDirectory).GetResponse()) { }
                return true;
            }
            catch (WebException)
            {
                return false;
            }
        }

        public void FtpCreateDirectory(string directory)
        {
            using (FTPWrap.Request(_settings, directory, WebRequestMethods.Ftp.MakeDirectory).GetResponse()) { }
        }

        public void Upload(string localFile, string remoteFile)
        {
            FTPWrap.Upload(_settings, localFile, remoteFile, true);
        }

        public void Dispose() { }
    }
}
