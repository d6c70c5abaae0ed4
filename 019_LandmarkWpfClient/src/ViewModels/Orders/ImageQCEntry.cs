/*
 * Holds one document's number, type text and page count, which the caller sets through public
 * fields, and renders them as a list label.
 */
using Microsoft.Practices.Prism.ViewModel;

namespace Landmark.Wpf.Client.ViewModels.Orders
{
    public class ImageQCEntry : NotificationObject
    {
        public int documentNo;
        public int documentPages;
        public string documentType;

        public string documentLabel
        {
            get { return this.ToString(); }
        }

        public override string ToString()
        {
            // Uses the singular only for exactly one page: 1 gives "1 page", while 0 and 2 give "0
            // pages" and "2 pages".
            return "Document " + documentNo.ToString() + " (" + documentType + "): " + documentPages.ToString() + " page" +
                (documentPages == 1 ? "" : "s");
        }
    }
}
