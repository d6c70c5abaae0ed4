using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZXing;

namespace Landmark.Infrastructure.CrossCutting.Utility.Barcode
{
    /// <summary>
    /// Reads the barcodes printed on separator and cover pages (bulk scanning, back-post import) with ZXing.Net.
    /// </summary>
    public static class Barcode
    {
        /// <summary>The text of every barcode found on the page, in the order read.</summary>
        public static List<string> DetectBarcodes(Bitmap bitmap, bool allowPartialBarcode)
        {
            var reader = new BarcodeReader { AutoRotate = true, Options = { TryHarder = true } };
            var results = reader.DecodeMultiple(bitmap);
            return results == null ? new List<string>() : results.Select(r => r.Text).ToList();
        }

        /// <summary>
        /// The first barcode on the page that is a number (a document id, or with allowPartialBarcode the clerk file
        /// number without its year, which the caller adds); empty when there is none.
        /// </summary>
        public static string DetectBarcode(Bitmap bitmap, bool allowPartialBarcode)
        {
            return DetectBarcodes(bitmap, allowPartialBarcode).FirstOrDefault(t => t.Length > 0 && t.All(char.IsDigit)) ?? string.Empty;
        }
    }
}
