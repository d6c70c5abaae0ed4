using System;
using System.ComponentModel;
using System.Reflection;

namespace Landmark.Wpf.Client.ViewModels
{
    public class AboutViewModel:INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// Scans the assembly-level attributes for an AssemblyCopyrightAttribute and returns the
        /// first one's text, or an empty string when the assembly declares none.
        /// </summary>
        public string Copyright
        {
            get
            {
                //First, get the current assembly
                Assembly currentAssembly = Assembly.GetExecutingAssembly();
                //Get the assembly's custom attributes
                Object[] attributes = currentAssembly.GetCustomAttributes(false);
                //Loop through the attributes to find the assembly copyright attribute...

                foreach (Object attr in attributes)
                {
                    Type type = attr.GetType();
                    // The exact type comparison means a subclass of AssemblyCopyrightAttribute
                    // would not be matched.
                    if (type == typeof(AssemblyCopyrightAttribute))
                    {
                        AssemblyCopyrightAttribute copyRightAttribute = (AssemblyCopyrightAttribute)attr;
                        return copyRightAttribute.Copyright;
                    }
                }
                return String.Empty;
            }
        }

        public string VersionInfo
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return "Version " + version;
            }
        }
    }
}
