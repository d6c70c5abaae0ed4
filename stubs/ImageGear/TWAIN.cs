// Stand-in for the ImageGear toolkit's TWAIN scanner API (namespace ImageGear.TWAIN). A scanner is a
// device, not rebuilt here: no TWAIN source is ever found, so opening a source or acquiring throws
// ImGearException as the toolkit does when no scanner is installed. Only the members the program calls.
using System;
using ImageGear.Core;
using ImageGear.Formats;

namespace ImageGear.TWAIN
{
    /// <summary>TWAIN capability numbers (CAP_/ICAP_ values of the TWAIN specification).</summary>
    public enum ImGearCapabilities
    {
        DuplexEnabled = 0x1013,
        Duplex = 0x1012,
        ICPixelType = 0x0101,
        IPixelType = 0x0101,
        Brightness = 0x1101,
        IBrightness = 0x1101,
        XResolution = 0x1118,
        IXResolution = 0x1118,
        YResolution = 0x1119,
        IYResolution = 0x1119,
    }

    public enum ImGearMessages { Get = 1, Set = 6 }

    public enum ImGearDuplex { None = 0, OnePass = 1, TwoPass = 2 }

    public enum ImGearContainerType { Array = 3, Enumeration = 4, OneValue = 5, Range = 6 }

    /// <summary>The barcode types a TWAIN source can report (TWBT_ values).</summary>
    public enum ImGearBarcodeType
    {
        Code39 = 0, Interleaved2of5 = 1, Code128 = 3, Code93 = 7, EAN13 = 10, UPCA = 12,
        Codabar = 14, PDF417 = 16, QRCode = 18, DataMatrix = 20, Aztec = 22,
    }

    public abstract class ImGearCap
    {
        protected ImGearCap(ImGearCapabilities capability) { Capability = capability; }

        public ImGearCapabilities Capability { get; private set; }
        public abstract ImGearContainerType ContainerType { get; }
    }

    public class ImGearCapOneValue : ImGearCap
    {
        public ImGearCapOneValue(ImGearCapabilities capability) : base(capability) { }

        public object Value { get; set; }
        public override ImGearContainerType ContainerType => ImGearContainerType.OneValue;
    }

    public class ImGearCapRange : ImGearCap
    {
        public ImGearCapRange(ImGearCapabilities capability) : base(capability) { }

        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public object CurrentValue { get; set; }
        public override ImGearContainerType ContainerType => ImGearContainerType.Range;
    }

    public class ImGearCapEnumeration : ImGearCap
    {
        public ImGearCapEnumeration(ImGearCapabilities capability) : base(capability) { }

        public object[] Values { get; set; } = new object[0];
        public int CurrentValueIndex { get; set; }
        public override ImGearContainerType ContainerType => ImGearContainerType.Enumeration;
    }

    public class ImGearCapArray : ImGearCap
    {
        private readonly object[] values;

        public ImGearCapArray(ImGearCapabilities capability, object[] values) : base(capability) { this.values = values; }

        public object this[int index] => values[index];
        public override ImGearContainerType ContainerType => ImGearContainerType.Array;
    }

    public class ImGearTWAINAfterPageEventArgs : EventArgs
    {
        public ImGearTWAINAfterPageEventArgs(ImGearPage page, int pageNumber) { Page = page; PageNumber = pageNumber; }

        public ImGearPage Page { get; private set; }
        public int PageNumber { get; private set; }
        /// <summary>Set by a handler to stop the scan after this page.</summary>
        public bool CancelScanning { get; set; }
    }

    /// <summary>The TWAIN session. No data source is installed here: every call that needs one throws.</summary>
    public class ImGearTWAIN : IDisposable
    {
        public bool UseUI { get; set; }
        public IntPtr WindowHandle { get; set; }

        public event EventHandler<ImGearTWAINAfterPageEventArgs> AfterPage;

        public void OpenSource(string sourceName) => NoSource();

        public void CloseSource() { }

        public ImGearCap GetCapability(ImGearCapabilities capability, ImGearMessages message)
        {
            NoSource();
            return null;
        }

        public void SetCapability(ImGearCap capability, ImGearMessages message) => NoSource();

        /// <summary>Scans pageCount pages (-1: all), raising AfterPage for each.</summary>
        public void Acquire(int pageCount) => NoSource();

        public void AcquireToFile(string fileName, int pageCount, ImGearSavingFormats format, bool append) => NoSource();

        public void Dispose() => AfterPage = null;

        private static void NoSource()
            => ImGearException.ThrowError(ImGearErrorCodes.TWAINNoSource, "No TWAIN data source is installed.");
    }
}
