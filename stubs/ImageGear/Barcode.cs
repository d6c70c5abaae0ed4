// Stand-in for the ImageGear toolkit's barcode recognition engine (namespace ImageGear.Barcode). A
// recognition engine is not rebuilt here: the reader finds no barcode on any page, and no licence
// feature is granted (evaluation). Only the members the program calls.
using System.Collections.Generic;
using ImageGear.Core;

namespace ImageGear.Barcode
{
    /// <summary>Same values as ImageGear.TWAIN.ImGearBarcodeType, which callers enumerate in its place.</summary>
    public enum ImGearBarcodeType
    {
        Code39 = 0, Interleaved2of5 = 1, Code128 = 3, Code93 = 7, EAN13 = 10, UPCA = 12,
        Codabar = 14, PDF417 = 16, QRCode = 18, DataMatrix = 20, Aztec = 22,
    }

    public enum ImGearBarcodeLicenseFeature { BarcodeSDK = 1 }

    public class ImGearBarcodeResult
    {
        public ImGearBarcodeType Type { get; set; }
        public string BarcodeValue { get; set; }
    }

    public class ImGearBarcodeReader
    {
        public List<ImGearBarcodeType> BarcodeTypes { get; } = new List<ImGearBarcodeType>();
        /// <summary>The area searched; an empty rectangle means the whole page.</summary>
        public ImGearRectangle Area { get; set; }

        /// <summary>No engine stands behind the stand-in: no barcode is ever found.</summary>
        public ImGearBarcodeResult[] Analyze(ImGearPage page) => new ImGearBarcodeResult[0];
    }

    public class ImGearBarcode
    {
        public ImGearBarcodeReader Reader { get; } = new ImGearBarcodeReader();

        /// <summary>Evaluation: no feature is licensed.</summary>
        public bool IsFeatureLicensed(ImGearBarcodeLicenseFeature feature) => false;
    }
}
