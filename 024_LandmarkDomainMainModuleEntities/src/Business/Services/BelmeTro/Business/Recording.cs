/*
 * Stores a username, password and endpoint for a recording system and, on construction, builds the
 * matching package object from them. Callers read the package through RecordingPackage and the
 * credentials through the read-only properties. Disposal only records that it happened.
 */
using System;
using ExpressMath;
using Environment = LegalDox.Environment;
using System.Security.Cryptography;

namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro.Business
{
    public class Recording : IDisposable
    {
        /// <summary>
        /// The fields start empty, but the constructor overwrites them with its arguments as given,
        /// null included.
        /// </summary>
        private string _username = string.Empty;
        private string _password = string.Empty;
        private string _endpoint = string.Empty;

        public string Password
        {
            get
            {
                return _password;
            }
        }

        public string Username
        {
            get
            {
                return _username;
            }
        }

        public string URL
        {
            get
            {
                return _endpoint;
            }
        }

        /// <summary>
        /// Null unless the constructor's OnCore branch ran.
        /// </summary>
        public BelmeTroPackage RecordingPackage
        {
            get
            {
                return _package;
            }
        }

        public Recording(BelmeTroEnums.eSystem system, string username, string password, string endpoint, DateTime currDateTime, bool prefixLegalDescription, SaveFormat saveFormat)
        {
            _system = system;
            _endpoint = endpoint;
            _username = username;
            _password = password;

            // Only OnCore builds a package, and it gets the same endpoint and credentials; any
            // other system value leaves _package null.
            if (_system == BelmeTroEnums.eSystem.OnCore)
            {
                _package = new OnCore(_endpoint, _username, _password, saveFormat);
            }
        }

        #region "IDisposable Support"
        private bool disposedValue;

        /// <summary>
        /// Releases nothing; it only sets the flag, so calling it repeatedly is harmless.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {

            }

            this.disposedValue = true;
        }

        public void Dispose()
        {
            // Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            // Stops a finalizer that a derived class may add from running after explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion

        private BelmeTroPackage _package;
        private BelmeTroEnums.eSystem _system;
    }
}
