/*
 * Keeps one process-wide list of LandmarkConnection entries, filled from XML files on disk and
 * searched by default flag, key or friendly name. The list is a static field, so every instance
 * reads and replaces the same data, and the constructor creates it empty only the first time.
 * ReLoadConnections fills it through CheckPath, first from the executing assembly's folder and
 * then from the web bin folder if nothing was found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Web;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Domain.MainModule.Entities.Business
{
    public  class LandmarkConnections 
    {
        /// <summary>
        /// Static, so all instances share it; the Connections setter replaces it for all of them at
        /// once.
        /// </summary>
        private static List<LandmarkConnection> _connections;


        /// <summary>
		/// Default Constructor for the LandmarkConnections class
		/// </summary>
        public LandmarkConnections()
        {
            if (_connections == null)
                _connections = new List<LandmarkConnection>();
        }


        public List<LandmarkConnection> Connections
        {
           get { return LandmarkConnections._connections; }
           set { LandmarkConnections._connections = value; }
        }

        /// <summary>
        /// Returns the first entry whose DefaultConnection is true, else the first entry in the
        /// list, and null when the list is empty.
        /// </summary>
        public LandmarkConnection GetDefaultConnection()
        {
            foreach (var item in Connections as List<LandmarkConnection>)
            {
                if (item.DefaultConnection)
                {
                    return item;
                }
            }
            if (Connections.Count > 0)
            {
                return Connections[0];
            }
            return null;
        }

        public LandmarkConnection GetByKey(string key)
        {
            foreach (var item in Connections as List<LandmarkConnection>)
            {
                // Both sides are trimmed and lower-cased and null counts as empty, so " Main "
                // matches "main" and a null key matches an entry whose key is null or blank; the
                // first match wins.
                if ((item.ConnectionKey ?? "").Trim().ToLower() == (key ?? "").Trim().ToLower())
                {
                    return item;
                }
            }

            return null;
        }

        public LandmarkConnection GetByFriendlyName(string key)
        {
            foreach (var item in Connections as List<LandmarkConnection>)
            {
                if ((item.FriendlyConnectionName ?? "").Trim().ToLower() == (key ?? "").Trim().ToLower())
                {
                    return item;
                }
            }

            return null;
        }


        /// <summary>
        /// Looks in a Connections subfolder of appPath first; without that folder it falls back to
        /// a file named plain "connections" in appPath itself.
        /// </summary>
        public  void CheckPath(string appPath)
        {
            string path = "";

            // Paths are built by string concatenation, so a trailing backslash is ensured here.
            if (!appPath.EndsWith("\\")) appPath += "\\";

            if (Directory.Exists(appPath + "Connections"))
            {

                appPath += "Connections\\";
                path = appPath + "connections.xml";
                if (File.Exists(path))
                {
                    // A single connections.xml takes priority and replaces the whole shared list;
                    // the other XML files in the folder are then not read.
                    _connections = LandmarkConnections.LoadXMLFromFile(path).Connections;
                }
                else
                {
                    // Read files in direcotry and see if there are connection files
                    string[] files = Directory.GetFiles(appPath, "*.xml");
                    LandmarkConnection connection = null;
                    LandmarkConnections connections = null;
                    foreach (var file in files)
                    {
                        // Each XML file is tried first as a single connection; when that yields
                        // null it is tried as a whole collection, whose entries are appended to
                        // the shared list rather than replacing it.
                        connection = LandmarkConnection.LoadXMLFromFile(file);

                        if (connection != null)
                            _connections.Add(connection);
                        else
                        {
                            var existing = _connections;
                            connections = LandmarkConnections.LoadXMLFromFile(file);
                            if (connections != null)
                            {
                                var loaded = connections.Connections.ToList();
                                _connections = existing;
                                foreach (var item in loaded)
                                {
                                    if (!_connections.Any(c => ReferenceEquals(c, item)))
                                        _connections.Add(item);
                                }
                            }
                        }
                    }

                }
            }
            else
            {

                path = appPath + "connections";
                if (File.Exists(path))
                {
                    // The shared list changes only when this file exists.
                    _connections = LandmarkConnections.LoadXMLFromFile(path).Connections;
                }

            }
        }






        /// <summary>
        /// Does nothing while the list holds entries, so loading happens once until the list is
        /// emptied or replaced.
        /// </summary>
        public void ReLoadConnections()
        {
            if (Connections != null && Connections.Count > 0) return;

            string thisAssemblyLocationPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            CheckPath(thisAssemblyLocationPath);

            // Must be web?
            if (_connections.Count == 0)
            {
                var binPath = HttpRuntime.BinDirectory;

                if (binPath != null && binPath != "")
                {
                    if (!binPath.EndsWith("\\")) binPath = binPath + "\\";
                    
                    CheckPath(binPath);
                }
            }
        }




        public string ToXML()
        {
            return Serializer.SerializeResponse(this, this.GetType(), false);
        }

        /// <summary>
        /// Save to XML File
        /// </summary>
        public  void SaveToXML(string file)
        {
            // The XML is written to a random file in the temp folder and then moved onto the
            // target path.
            string xmlData = this.ToXML();

            // Create the File
            string tmpFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            File.WriteAllText(tmpFile, xmlData);
            // File.Move throws if the target exists, so an existing file is deleted first.
            if (File.Exists(file))
                File.Delete(file);
            File.Move(tmpFile, file);
            File.Delete(tmpFile);
        }


        /// <summary>
        /// Loads from XML.
        /// </summary>
        /// <returns><see cref="LandmarkConnections" />XML</returns>
        public static LandmarkConnections LoadXML(string xml)
        {
            return Serializer.DeserializeResponse<LandmarkConnections>(xml);
        }



        /// <summary>
        /// Loads from XML File.
        /// </summary>
        /// <returns><see cref="LandmarkConnections" />XML</returns>
        public static LandmarkConnections LoadXMLFromFile(string file)
        {
            // The whole file is read into memory before deserializing; a missing file makes
            // ReadAllText throw.
            string xmlData = File.ReadAllText(file);
            return Serializer.DeserializeResponse<LandmarkConnections>(xmlData);
        }

    }
}
