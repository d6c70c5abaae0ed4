/*
 * Holds one page image as raw bytes, along with its order, extension, image type and the WPF pixel
 * format it was received in. CreateNewFromXML sets only Image and ImageType, to normal, on each
 * page it splits from an embedded TIFF.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroImagePage : IBelmeTroImagePage
    {
        private int _sequenceNumber;
        private string _extension;
        private byte[] _image;
        private DocumentImageType _imageType;
        /// <summary>
        /// This is the System.Windows.Media type, so the project needs a WPF reference for it.
        /// </summary>
        public System.Windows.Media.PixelFormat ReceivedPixelFormat { get; set; }

        public int SequenceNumber
        {
            get { return _sequenceNumber; }
            set { _sequenceNumber = value; }
        }
        public string Extenstion
        {
            get { return _extension; }
            set { _extension = value; }
        }
        public byte[] Image
        {
            get { return _image; }
            set { _image = value; }
        }
        public DocumentImageType ImageType
        {
            get { return _imageType; }
            set { _imageType = value; }
        }
    }
}
