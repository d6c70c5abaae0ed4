using ImageGear.Core;

namespace App.Imaging
{
	#region Classes

	/// <summary>
	/// A codec registration for the Deflate compression of TIFF images.
	/// </summary>
	internal class DeflateCodec : App.Tiff.ExtraChannelReader.CodecRegistration
	{
		#region Constructors and destructor
		/// <summary>
		/// Creates a codec object for files in the Deflate compression format.
		/// </summary>
		public DeflateCodec() { }
		#endregion

		#region App.Tiff.ExtraChannelReader.CodecRegistration virtual methods
		public override App.Tiff.ExtraChannelReader.StripCursor CreateEncoder(ImGearDIB dib, App.Tiff.ExtraChannelReader.TiffImageInfo imageInfo, IO2.ChunkContext context, Metadata.DecodeOptions options)
		{
			return new DeflateStripReader(dib, imageInfo, context);
		}

		public override App.Tiff.ExtraChannelReader.CodecKind Compression3
		{
			get
			{
				return App.Tiff.ExtraChannelReader.CodecKind.Deflate;
			}
		}
		#endregion
	}
	#endregion
}
