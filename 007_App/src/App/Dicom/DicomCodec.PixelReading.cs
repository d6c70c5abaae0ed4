/*
 * Part of DicomPage that fills raster pages from the pixel stream in m_stream. It covers raw
 * two-byte rows whose high bytes feed overlay planes, planar three-channel rows, JPEG and JPEG
 * 2000 fragments located through the DICOM item header, per-channel byte helpers, and expansion of
 * palette indices into three samples per pixel. The methods share m_stream's position and the
 * sizes in ImageInfo. Several readers make the stream call with 0 and SeekMode.Begin in a finally
 * block, so that call runs even when a read ends early.
 */
using System.IO;




namespace App.Dicom {
internal partial class DicomCodec : ႳႭ.DecoderBase {
public partial class DicomPage : ႳႳ.DicomPageBase {




/// <summary>
/// Each row goes into rowBuffer, which holds two bytes per column; column c's sample is taken at
/// offset c&lt;&lt;1. Byte rasters keep the sample's low byte, and its high byte goes to
/// WriteByteSegments, which advances overlayIndex across the whole image. Short rasters store the
/// full sample and also pass its high byte on. A short stream is reported as a warning rather than
/// thrown, so the rows already filled are kept.
/// </summary>
private void ReadPixelDataWithOverlays (ImageGear.Core.ImGearRasterPage page, ImageGear.Core.ImGearMetadataTree metadata, ushort[][] overlays) {
    int overlayIndex = 0;
    ushort ? signBit;
    ushort ? signExtension;
    ushort value;
    int index;
    byte[] rowBuffer;
    int row;
    ImageGear.Core.ImGearArrayRef raster;
    byte[] bytes;
    short sample;
    int column, bitDepth, bit;
    short[] shorts;
    int wordColumn, plane, sum, position;
    ImageGear.Core.ImGearRasterPage overlayPage;
    try {
        signBit=null;
        signExtension=null;
        value=0;
        rowBuffer=new byte[this.ImageInfo.Columns*2];
        for (row=0; row<this.ImageInfo.Rows; row++) {
            raster=page.DIB.GetRaster (row);
            this.m_stream.ႤႠ(rowBuffer, 0, rowBuffer.Length) ;
            if (raster.Content is byte[]) {
                bytes=(byte[])raster.Content;
                for (column=0; column<this.ImageInfo.Columns; column++) {
                    index=raster.Offset+column;
                    sample=CompressionKinds.ByteReader.ႤႥ (rowBuffer, column<<1, this.m_stream.ႳႣ ()) ;
                    bytes[index]=(byte)sample;
                    this.WriteByteSegments((byte)(sample>>8), overlays, ref overlayIndex) ;
                    if (this.ImageInfo.PixelRepresenation==ImageGear.Formats.DICOM.ImGearDICOMPixelRepresenations.COMPLEMENT_2S) {
                        // The sign mask is computed once per call, on the first column that needs
                        // it. For depths outside 9..16 it stays at bit 1 with an extension of 0,
                        // so adding it changes nothing.
                        if (!signBit.HasValue) {
                            signBit=1;
                            signExtension=0;
                            bitDepth=page.DIB.BitDepth;
                            if (bitDepth>8 && bitDepth<=16) {
                                signBit=(ushort)(1<<(bitDepth-1));
                                // Each pass shifts the mask right and sets bit 15, so the top
                                // 16-bitDepth bits end up set. For bitDepth 12 this gives 0x8000,
                                // 0xC000, 0xE000, 0xF000, with signBit 0x800.
                                for (bit=bitDepth; bit<16; bit++) {
                                    signExtension=(ushort)(signExtension.Value>>1);
                                    signExtension=(ushort)(signExtension.Value+32768);
                                }
                            }
                        }
                        value=bytes[index];
                        if (((int)value & signBit.Value)>0) {
                            value+=signExtension.Value;
                        }
                        bytes[index]=(byte)value;
                    }
                }
            } else {
                shorts=(short[])raster.Content;
                for (wordColumn=0; wordColumn<this.ImageInfo.Columns; wordColumn++) {
                    index=raster.Offset+wordColumn;
                    shorts[index]=CompressionKinds.ByteReader.ႤႥ (rowBuffer, wordColumn<<1, this.m_stream.ႳႣ()) ;
                    this.WriteByteSegments((byte)(shorts[index]>>8), overlays, ref overlayIndex) ;
                }
            }
        }
    } catch (System.IO.EndOfStreamException ex) {
        // The argument is a numeric key passed through unchanged. The same pattern is used in the
        // other warnings below.
        ImageGear.Core.ImGearWarning.ႳႳ(ImageGear.Core.ImGearErrorCodes.UNEXPECTED_ERROR, App.Text.KeyMaterial.ႤႠႳ(148706047)) ;
        if (DicomCodec.ShowDebugInfo) {
            DicomCodec.LogDebugWithSource(ex.Message, App.Text.KeyMaterial.ႤႠႳ(148706046)) ;
        }
    } finally {
        this.m_stream.ႤႠ(0, ႳႤႤ.SeekMode.Begin) ;
    }
    // overlayIndex is reused here to number only the saved planes. If plane 0 is all zero and
    // plane 1 is not, plane 1 is saved as index 0.
    overlayIndex=0;
    for (plane=0; plane<overlays.Length; plane++) {
        if (overlays[plane]!=null) {
            sum=0;
            // The entries are unsigned, so the sum becomes positive at the first nonzero entry,
            // and the scan stops there.
            for (position=0; position<overlays[plane].Length; position++) {
                sum=sum+overlays[plane][position];
                if (sum>0) {
                    break;
                }
            }
            if (sum>0) {
                overlayPage=ImageGear.Formats.DICOM.ImGearDICOM.GetFromUshort(page.DIB.Width, page.DIB.Height, overlays[plane]) ;
                ImageGear.Formats.DICOM.ImGearDICOM.SaveOverlayPlane(overlayPage, metadata, null, overlayIndex++) ;
            }
        }
    }
}


/// <summary>
/// Returns true only when enabled is set, child 7 of metadata is a tree, and its 0x7FE00010 node
/// (the DICOM Pixel Data tag) is a leaf whose value representation is OtherWordString. Any other
/// shape of tree gives false.
/// </summary>
private bool HasOtherWordStringLeaf(bool enabled, ImageGear.Core.ImGearMetadataTree metadata) {
    ImageGear.Core.ImGearMetadataNode node;
    ImageGear.Core.ImGearMetadataLeaf leaf;
    if (!enabled) {
        return false;
    }
    node=metadata.Children.LookUp(7);
    if (node is ImageGear.Core.ImGearMetadataTree) {
        node=((ImageGear.Core.ImGearMetadataTree)node).Children.LookUp(0x7FE00010);
        leaf=node as ImageGear.Core.ImGearMetadataLeaf;
        if (leaf!=null && leaf.NativeType is ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations) {
            return (ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations)leaf.NativeType==ImageGear.Formats.DICOM.ImGearDICOMValueRepresentations.OtherWordString;
        }
    }
    return false;
}


/// <summary>
/// Copies count bytes from source into every step-th slot of target, starting at offset+channel.
/// With channel 1, step 3 and offset 0, the bytes land at indices 1, 4, 7 and so on.
/// </summary>
private void CopyInterleavedBytes (byte[] source, int channel, byte[] target, int offset, int count, int step) {
    int targetIndex=offset+channel;
    for (int sourceIndex=0; sourceIndex<count; sourceIndex++) {
        target[targetIndex]=source[sourceIndex];
        targetIndex+=step;
    }
}


/// <summary>
/// Each page starts 3*Rows*Columns bytes after the previous one. With 2 rows, 4 columns and
/// PageNumber 1, the start is ImagePosition+24. The stream holds every row of channel 0, then every
/// row of channel 1, then channel 2. Each row's bytes are spread into the raster at a stride of
/// SamplesPerPixel.
/// </summary>
private void ReadPlanarColorPixels (ImageGear.Core.ImGearRasterPage page, DicomFormat.DicomOptions options) {
    int columns=this.ImageInfo.Columns;
    byte[] buffer=new byte[columns];
    this.m_stream.ႤႠ(this.ImageInfo.ImagePosition+3*this.ImageInfo.Rows*this.ImageInfo.Columns*this.ImageInfo.PageNumber, ႳႤႤ.SeekMode.Begin) ;
    try {
        for (int channel=0; channel<3; channel++) {
            for (int row=0; row<this.ImageInfo.Rows; row++) {
                ImageGear.Core.ImGearArrayRef raster=page.DIB.GetRaster (row);
                this.m_stream.ႤႠ(buffer, 0, columns);
                this.CopyInterleavedBytes(buffer, channel, (byte[])raster.Content, raster.Offset, this.ImageInfo.Columns, this.ImageInfo.SamplesPerPixel) ;
            }
        }
    } catch (System.IO.EndOfStreamException ex) {
        ImageGear.Core.ImGearWarning.ႳႳ(ImageGear.Core.ImGearErrorCodes.UNEXPECTED_ERROR, App.Text.StringCache.ႤႠႳ(148706042)) ;
        if (DicomCodec.ShowDebugInfo) {
            DicomCodec.LogDebugWithSource(ex.Message, App.Text.StringCache.ႤႠႳ(148706020)) ;
        }
    } finally {
        this.m_stream.ႤႠ(0, ႳႤႤ.SeekMode.Begin) ;
    }
}


/// <summary>
/// Takes the position, checks that position+2 passes the stream's test, gets two bytes and puts the
/// position back. If the test fails, an INCORRECT_FILE error is thrown. The result is true only for
/// the JPEG start-of-image pair 0xFF 0xD8.
/// </summary>
private bool IsJpegSignature(ႳႤ.DicomStream stream) {
    long position;
    byte first, second;
    position=stream.ႳႭ();
    first=0;
    second=0;
    if (stream.ႭႣ(position+2)) {
        first=stream.ႤႭ();
        second=stream.ႤႭ();
        stream.ႤႠ(position, ႳႤႤ.SeekMode.Begin) ;
    } else ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.INCORRECT_FILE, App.Text.KeyMaterial.ႤႠႳ(148706043)) ;
    if (first==0xFF) {
        return second==0xD8;
    }
    return false;
}


/// <summary>
/// The stream is placed at ImagePosition, then past the fragment header, then at the JPEG marker.
/// Only then is the JPEG header handed to the decoder. If no JPEGheader is set, a DATA_MISSING
/// error is thrown.
/// </summary>
private void PrepareRasterData (ImageGear.Core.ImGearRasterPage page, DicomFormat.DicomOptions options) {
    int[] depths;
    ImageGear.Core.ImGearColorSpace colorSpace;
    this.m_stream.ႤႠ(this.ImageInfo.ImagePosition, ႳႤႤ.SeekMode.Begin) ;
    this.ReadFragmentHeader() ;
    this.SeekNextJpegMarker() ;
    if (this.JPEGheader!=null) {
        ႥႠ.Ⴄ.ႭႤ((ႳႳႠ.Ⴍ)page.DIB, this.m_stream, this.JPEGheader.JPEGHeader) ;
    } else ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.DATA_MISSING) ;
    colorSpace=page.DIB.ColorSpace;
    if (colorSpace.Value==ImageGear.Core.ImGearColorSpaceIDs.RGB) {
        // If RGB channels decode wider than BitsStored, all channels are narrowed to that depth.
        // For example, 16 decoded bits with BitsStored 12 becomes 12 bits.
        if (page.DIB.ChannelDepths[0]>this.imageInfo.BitsStored) {
            depths=new int[]{this.imageInfo.BitsStored};
            ImageGear.Processing.ImGearRasterProcessing.ChangeChannelDepths(page, depths, true) ;
        }
    }
}


/// <summary>
/// Checks up to 16 byte pairs taken in sequence, so only pairs at even distances from the starting
/// point are compared. On a match it steps back 2 bytes so the marker comes next. Otherwise it
/// steps back 32 bytes, to where the search began.
/// </summary>
public void SeekNextJpegMarker () {
    const int MaxMarkerSearch=16;
    const byte StartOfImage=0xD8;
    byte first=0;
    byte second=0;
    bool found=false;
    int attempts=0;
    while (attempts<MaxMarkerSearch && !found) {
        first=this.m_stream.ႤႭ();
        second=this.m_stream.ႤႭ();
        found=first==0xFF && second==StartOfImage;
        attempts++;
    }
    if (found) {
        this.m_stream.ႤႠ(-2, ႳႤႤ.SeekMode.Current);
    } else {
        this.m_stream.ႤႠ(-MaxMarkerSearch*2, ႳႤႤ.SeekMode.Current);
    }
}


/// <summary>
/// If the data does not begin with a JPEG start-of-image, ReadSegmentOffsets runs first. The next
/// 32-bit value must be the DICOM item tag 0xFFFEE000, or an INCORRECT_FILE error is thrown.
/// </summary>
public void ReadFragmentHeader () {
    const int ItemTag=unchecked((int)0xFFFEE000);
    if (!IsJpegSignature(this.m_stream)) {
        ReadSegmentOffsets();
    }
    int tag=DicomCodec.ReadInt32(this.m_stream) ;
    if (tag!=ItemTag) {
        ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.INCORRECT_FILE, App.Text.DelimiterTable.ႤႠႳ(148706016)) ;
    }
    this.m_stream.ႳႼ();
}


/// <summary>
/// Uses the same fragment positioning as PrepareRasterData, but needs both a registered J2K filter
/// and a JPEG2Kheader. If either is missing, a FORMAT_NOT_SUPPORTED error is thrown.
/// </summary>
private void ReadJpeg2000Raster (ImageGear.Core.ImGearRasterPage page, DicomFormat.DicomOptions options) {
    this.m_stream.ႤႠ(this.ImageInfo.ImagePosition, ႳႤႤ.SeekMode.Begin) ;
    this.ReadFragmentHeader() ;
    ႳႭ.DecoderBase decoder=(ႳႭ.DecoderBase)ImageGear.Formats.ImGearFileFormats.Filters.Get(ImageGear.Formats.ImGearFormats.J2K) ;
    if (decoder!=null && this.JPEG2Kheader!=null) {
        decoder.Ⴐ(page, this.m_stream, this.JPEG2Kheader) ;
    } else ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.FORMAT_NOT_SUPPORTED, App.Text.DelimiterTable.ႤႠႳ(148706019)) ;
    ImageGear.Core.ImGearColorSpace colorSpace=page.DIB.ColorSpace;
    if (colorSpace.Value==ImageGear.Core.ImGearColorSpaceIDs.RGB) {
        if (page.DIB.ChannelDepths[0]>this.imageInfo.BitsStored) {
            int[] depths=new int[]{this.imageInfo.BitsStored} ;
            ImageGear.Processing.ImGearRasterProcessing.ChangeChannelDepths(page, depths, true) ;
        }
    }
}


/// <summary>
/// Adds each byte, shifted by 8*shift bits, to the existing sample, so two calls build one 16-bit
/// value. For example, 0x0012 plus 0x34 with shift 1 gives 0x3412. The target must hold zero or
/// only the other byte beforehand.
/// </summary>
private void WriteShortSamples (short[] target, int offset, byte[] source, int shift) {
    {
        for (int i=0; i<source.Length; i++) {
            target[offset+i]=(short)((ushort)target[offset+i]+(ushort)(source[i]<<8*shift));
        }
    }
}


/// <summary>
/// Places source byte i into slot channel of pixel i, in a three-byte interleaved row.
/// </summary>
private void WriteRgbBytes (byte[] target, int offset, byte[] source, int channel) {
    {
        for (int i=0; i<source.Length; i++) {
            target[offset+i*3+channel]=source[i];
        }
    }
}


/// <summary>
/// buffer is one third of BytesPerRow, which is one channel's bytes for a row. Each row's buffer is
/// filled through the decoder and then written into the given channel.
/// </summary>
private void WriteRgbPlanes (ImageGear.Core.ImGearRasterPage page, ႳႤ.DicomStream stream, int channel) {
    ႳႷ.DecoderBase decoder=new ႳႰ.Ⴍ(false);
    try {
        byte[] buffer=new byte[this.ImageInfo.BytesPerRow/3];
        for (int row=0; row<this.ImageInfo.Rows; row++) {
            ImageGear.Core.ImGearArrayRef raster=page.DIB.GetRaster (row);
            byte[] bytes=(byte[])raster.Content;
            ((ႳႳ.RleSegmentDecoder)decoder).Ⴗ(stream, buffer, 0, buffer.Length);
            this.WriteRgbBytes(bytes, raster.Offset, buffer, channel) ;
        }
    } catch (System.IO.EndOfStreamException ex) {
        ImageGear.Core.ImGearWarning.ႳႳ(ImageGear.Core.ImGearErrorCodes.UNEXPECTED_ERROR, App.Text.DelimiterTable.ႤႠႳ(148706023)) ;
        if (DicomCodec.ShowDebugInfo) {
            DicomCodec.LogDebugWithSource(ex.Message, App.Text.DelimiterTable.ႤႠႳ(148706022)) ;
        }
    } finally {
        stream.ႤႠ(0, ႳႤႤ.SeekMode.Begin) ;
    }
}


private void WriteShortRows (ImageGear.Core.ImGearRasterPage page, ႳႤ.DicomStream stream, int channel) {
    ႳႷ.DecoderBase decoder=new ႳႰ.Ⴍ(false);
    try {
        byte[] buffer=new byte[this.ImageInfo.Columns];
        for (int row=0; row<this.ImageInfo.Rows; row++) {
            ImageGear.Core.ImGearArrayRef raster=page.DIB.GetRaster (row);
            short[] shorts=(short[])raster.Content;
            ((ႳႳ.RleSegmentDecoder)decoder).Ⴗ(stream, buffer, 0, buffer.Length);
            // Passing 1-channel makes channel 0 supply the high byte and channel 1 the low byte of
            // each sample.
            this.WriteShortSamples(shorts, raster.Offset, buffer, 1-channel) ;
        }
    } catch (System.IO.EndOfStreamException ex) {
        ImageGear.Core.ImGearWarning.ႳႳ(ImageGear.Core.ImGearErrorCodes.UNEXPECTED_ERROR, App.Text.StringCache.ႤႠႳ(148706042)) ;
        if (DicomCodec.ShowDebugInfo) {
            DicomCodec.LogDebugWithSource(ex.Message, App.Text.StringCache.ႤႠႳ(148706020)) ;
        }
    } finally {
        stream.ႤႠ(0, ႳႤႤ.SeekMode.Begin) ;
    }
}


/// <summary>
/// Returns immediately if any of the three LUTs is null. Because the final line clears all three, a
/// second call does nothing. When metadata child 7 is a tree, the LUTs are rebuilt from the palette
/// descriptor and data tags.
/// </summary>
private void ApplyPaletteLookup (ImageGear.Core.ImGearDIB dib) {
    ImageGear.Core.ImGearMetadataNode dataSet;
    int entry, row;
    ImageGear.Core.ImGearArrayRef raster;
    short[] samples;
    int column;
    ushort index;
    short value;
    if (this.ImageInfo.LUTRed==null || this.ImageInfo.LUTGreen==null || this.ImageInfo.LUTBlue==null) {
        return;
    }
    dataSet=m_Metadata.Children.LookUp(7) ;
    if (dataSet is ImageGear.Core.ImGearMetadataTree) {
        this.ImageInfo.LUTRed=new DicomCodec.LookupTable((ImageGear.Core.ImGearMetadataTree)dataSet, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.RedPaletteColorLookupTableDescriptor, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.RedPaletteColorLookupTableData, true) ;
        this.ImageInfo.LUTGreen=new DicomCodec.LookupTable((ImageGear.Core.ImGearMetadataTree)dataSet, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.GreenPaletteColorLookupTableDescriptor, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.GreenPaletteColorLookupTableData, true) ;
        this.ImageInfo.LUTBlue=new DicomCodec.LookupTable((ImageGear.Core.ImGearMetadataTree)dataSet, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.BluePaletteColorLookupTableDescriptor, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.BluePaletteColorLookupTableData, true) ;
    }
    // Without table data, all three LUTs become 65536-entry identity tables. A sample of -32768 is
    // then read as index 32768 and written back as -32768.
    if (this.ImageInfo.LUTRed.LUTData==null) {
        this.ImageInfo.LUTRed.LUTData=new ushort[65536];
        this.ImageInfo.LUTGreen.LUTData=new ushort[65536];
        this.ImageInfo.LUTBlue.LUTData=new ushort[65536];
        for (entry=0; entry<65536; entry++) {
            this.ImageInfo.LUTRed.LUTData[entry]=this.ImageInfo.LUTGreen.LUTData[entry]=this.ImageInfo.LUTBlue.LUTData[entry]=(ushort)(entry&0xffff);
        }
    }
    for (row=0; row<this.ImageInfo.Rows; row++) {
        raster=dib.GetRaster(row);
        samples=(short[])raster.Content;
        // The loop runs from the last column down, because column c's three outputs at 3c..3c+2
        // overwrite samples at or after c. Every smaller column is read before it is overwritten.
        // The raster must have room for 3*Columns samples. Any index beyond a table's length
        // yields 0.
        for (column=this.ImageInfo.Columns-1; column>=0; column--) {
            index=(ushort)samples[raster.Offset+column];
            if (this.ImageInfo.LUTRed.LUTData.Length>index) {
                value=(short)this.ImageInfo.LUTRed.LUTData[(int)index];
            } else {
                value=0;
            }
            samples[raster.Offset+3*column]=value;
            if (this.ImageInfo.LUTGreen.LUTData.Length>index) {
                value=(short)this.ImageInfo.LUTGreen.LUTData[(int)index];
            } else {
                value=0;
            }
            samples[raster.Offset+3*column+1]=value;
            if (this.ImageInfo.LUTBlue.LUTData.Length>index) {
                value=(short)this.ImageInfo.LUTBlue.LUTData[(int)index];
            } else {
                value=0;
            }
            samples[raster.Offset+3*column+2]=value;
        }
    }
    this.ImageInfo.LUTRed=this.ImageInfo.LUTGreen=this.ImageInfo.LUTBlue=null;
}




}




}




}
