/*
 * Pads short strings to two characters, and copies a document's images into a new list, giving an
 * empty list when no document is passed.
 */
using System.Collections.Generic;

using Landmark.Domain.MainModule.Entities;
using System.Collections.ObjectModel;

namespace Landmark.Wpf.Client.ViewModels
{
    public static class ExportFile
    {
        public static string FormatToTwoDigit(string p)
        {
            // Only one zero is added, so "7" becomes "07" and an empty string becomes "0"; longer
            // strings pass through unchanged.
            if (p.Length < 2)
                p = "0" + p;
            return p;
        }

        private static List<DocumentImage> GetAllDocumentImages(Document document)
        {
            List<DocumentImage> retval = new List<DocumentImage>();
            if (document != null)
            {
                foreach (DocumentImage di in (Collection<DocumentImage>)document.DocumentImages)
                {
                    retval.Add(di);
                }
            }
            return retval;
        }
    }
}
