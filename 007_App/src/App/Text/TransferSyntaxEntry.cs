/*
 * Bundles an ImageGear transfer syntax value with its CompressionKinds byte order, the VRExplicit
 * flag and an ImGearCompressions value in a mutable struct; the constructor copies all four
 * arguments into the public fields unchanged.
 */
using ImageGear.Formats.DICOM;
using ImageGear.Formats;
using CompressionKinds;

namespace App.Text
{
    internal struct TransferSyntaxEntry
    {
        public ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes TS;
        public CompressionKinds.ByteOrder Endian;
        public bool VRExplicit;
        public ImGearCompressions Compression;

        public TransferSyntaxEntry(ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes transferSyntax, CompressionKinds.ByteOrder endian, bool vrExplicit, ImGearCompressions compression)
        {
            TS = transferSyntax;
            Endian = endian;
            VRExplicit = vrExplicit;
            Compression = compression;
        }
    }
}
