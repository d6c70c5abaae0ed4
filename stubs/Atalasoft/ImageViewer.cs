// Stand-in for the Atalasoft DotImage members the desk client's image viewer calls when it turns a
// PDF into a TIFF (Atalasoft.Imaging.Codec): the per-page compression choice of the TIFF encoder.
namespace Atalasoft.Imaging.Codec
{
    public class TiffCodecCompression
    {
        public TiffCodecCompression(TiffCompression compression) { Compression = compression; }

        public TiffCompression Compression { get; private set; }
    }

    /// <summary>Raised for each page before it is written; the handler sets the page's compression.</summary>
    public class EncoderCompressionEventArgs : System.EventArgs
    {
        public EncoderCompressionEventArgs(AtalaImage image, TiffCodecCompression compression) { Image = image; Compression = compression; }

        public AtalaImage Image { get; private set; }
        public TiffCodecCompression Compression { get; set; }
    }

    public delegate void EncoderCompressionEventHandler(object sender, EncoderCompressionEventArgs e);
}
