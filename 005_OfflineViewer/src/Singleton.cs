// Written from its callers (MainWindowViewModel): the database file in use, first read from the
// user's saved settings, and the folder beside it where the document images are.
using System.IO;

namespace OfflineViewer
{
    public class Singleton
    {
        private static readonly Singleton instance = new Singleton();

        private Singleton()
        {
            RootDatabaseLocation = Properties.Settings.Default.DatabasePath;
        }

        public static Singleton Instance()
        {
            return instance;
        }

        public string RootDatabaseLocation { get; set; }

        /// <summary>The database's folder, ending with a separator.</summary>
        public string RootDataPath
        {
            get { return Path.GetDirectoryName(RootDatabaseLocation ?? "") + Path.DirectorySeparatorChar; }
        }
    }
}
