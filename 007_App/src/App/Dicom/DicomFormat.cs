using System;
using System.IO;
using App.Text;

namespace App.Dicom
{
    /// <summary>
    /// Class that represents the methods that should be overwrite in ImGEarFormat class.
    /// </summary>
    internal class DicomFormat : CodecFilter
    {
        /// <summary>
        /// Size of the DICOM preamble.
        /// </summary>
        protected const int MED_DCM_PREAMBLE_SIZE = 128;
        /// <summary>
        /// Size of the DICOM prefix.
        /// </summary>
        protected const int MED_DCM_PREFIX_SIZE = 4;

        /// <summary>
        /// DICOM read formats.
        /// </summary>
        private FormatReader m_ReadImpl_Legacy;
        /// <summary>
        /// DICOM write\read raster formats.
        /// </summary>
        private DecoderBase m_WriteImpl;
        /// <summary>
        /// Constructor of DicomFormat class.
        /// </summary>
        internal DicomFormat() : base()
        {
            InitParameters();
            InitFormatInfo();
            // The waveform reader handles pages whose data set holds a waveform sequence. The
            // codec handles raster data, page counts and all saving.
            m_ReadImpl_Legacy = new DicomWaveformFormat();
            m_WriteImpl = new DicomCodec();
        }
        /// <summary>
        /// Create and returns object of the DicomFormat class.
        /// </summary>
        /// <returns>Object of the DicomFormat class.</returns>
        internal static ImageGear.Formats.IImGearFormat Create()
        {
            return new DicomFormat();
        }
        /// <summary>
        /// Set some parameters to class contained in base m_Parameters.
        /// </summary>
        private void InitParameters()
        {
            // The names registered here are looked up by name in CreateOptions. Every name read
            // there must be registered, or GetByName has nothing to return.
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(StringCache.Get(148706000),
                ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.AUTODETECT));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(KeyMaterial.Get(148706005),
                false));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(KeyMaterial.Get(148706004),
                false));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(KeyMaterial.Get(148706007),
                ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.DEFAULT));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(DelimiterTable.Get(148706003),
                true));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(DelimiterTable.Get(148706002),
                true));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(DelimiterTable.Get(148706013),
                ImageGear.Formats.DICOM.ImGearDICOMPlanarConfigurations.PIXEL_BY_PIXEL));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(DelimiterTable.Get(148706012),
                true));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(DelimiterTable.Get(148706015),
                false));
            m_Parameters.Add(new ImageGear.Formats.ImGearControlParameter(DelimiterTable.Get(148706014),
                false));
        }
        /// <summary>
        /// Creates the raster source of the DICOM image.
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="pageIndex">Specifies index of the DICOM image.</param>
        /// <param name="loadMetadata">Determines whether the metadata part of the page is requested.</param>
        /// <param name="options">Load options.</param>
        /// <returns>Raster source of the image.</returns>
        public virtual PageSource CreateRasterSource(DicomStream stream, int pageIndex, bool loadMetadata, EncodedImage options)
        {
            // This returns null unless a derived class overrides it, so LoadRasterPage raises an
            // error in this class.
            return null;
        }
        /// <summary>
        /// Reads the image data of the DICOM image.
        /// </summary>
        /// <param name="page">Image that was created in ImGearRasterPage class.</param>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="source">Raster source of the image.</param>
        public virtual void ProcessRasterPage(ImageGear.Core.ImGearRasterPage page, DicomStream stream, PageSource source)
        { }
        /// <summary>
        /// Creates the raster page of the current DICOM image.
        /// </summary>
        /// <param name="source">Raster source of the image.</param>
        /// <returns>Raster page.</returns>
        public virtual ImageGear.Core.ImGearRasterPage ConvertToRaster(PageSource source)
        {
            return null;
        }
        public override EncodedImage CreateOptions()
        {
            // Options are rebuilt from the current parameter values on every call, so changes to
            // the parameters apply to the next load or save.
            DicomFormat.DicomOptions options = new DicomFormat.DicomOptions();

            options.LoadSyntax = (ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes)m_Parameters.GetByName(DelimiterTable.Get(148706009)).Value;
            options.DetectSkipDIMSE = (bool)m_Parameters.GetByName(KeyMaterial.Get(148706005)).Value;
            options.LoadConcatenateRepeatedDE = (bool)m_Parameters.GetByName(StringCache.Get(148706003)).Value;
            options.SaveSyntax = (ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes)m_Parameters.GetByName(DelimiterTable.Get(148706008)).Value;
            options.IncludeGroupLengths = (bool)m_Parameters.GetByName(KeyMaterial.Get(148706006)).Value;
            options.SaveAsPart10 = (bool)m_Parameters.GetByName(StringCache.Get(148706002)).Value;
            options.PlanarConfiguration = (ImageGear.Formats.DICOM.ImGearDICOMPlanarConfigurations)m_Parameters.GetByName(DelimiterTable.Get(148706013)).Value;
            // The smallest and largest pixel value flags are always off, whatever the parameters
            // hold.
            options.SmallestImagePixelValue = false;
            options.LargestImagePixelValue = false;
            options.DetectContinuousRLE = (bool)m_Parameters.GetByName(StringCache.Get(148706012)).Value;
            options.LoadSavePixdataTag = (bool)m_Parameters.GetByName(DelimiterTable.Get(148706015)).Value;
            options.LoadWithoutDetection = (bool)m_Parameters.GetByName(KeyMaterial.Get(148706001)).Value;

            return options;
        }
        /// <summary>
        /// Returns numbers of the images in the DICOM file.
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="options">Load options.</param>
        public override int GetPageCount(DicomStream stream, EncodedImage options)
        {
            // Only metadata of the first page is read here to find out whether the data set holds
            // a waveform sequence.
            ImageGear.Core.ImGearPage page = m_WriteImpl.LoadPage(stream, 0, PageRegion.Metadata, options);
            ImageGear.Core.ImGearMetadataNodeList children = (page.Metadata.Child as ImageGear.Core.ImGearMetadataTree).Children;

            // Without a waveform sequence, the page count comes from the raster codec.
            if (children.LookUp(
                    ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.DataSet,
                    ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.WaveformSequence) == null)
                return m_WriteImpl.GetPageCount(stream, options);

            // With a waveform sequence, each child of that sequence is counted as one page.
            return (children.LookUp(
                   ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.DataSet,
                   ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.WaveformSequence) as ImageGear.Core.ImGearMetadataTree).Children.Count;
        }
        /// <summary>
        /// Returns a DICOM image by index. 
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="pageIndex">Specifies index of the DICOM image.</param>
        /// <param name="pageRegion">Parts of the DICOM image to load.</param>
        /// <param name="options">Load options.</param>
        /// <remarks>Throws ImGearException.</remarks>
        public override ImageGear.Core.ImGearPage LoadPage(DicomStream stream, int pageIndex, PageRegion pageRegion, EncodedImage options)
        {
            ImageGear.Core.ImGearPage page = m_WriteImpl.LoadPage(stream, pageIndex, pageRegion, options);
            ImageGear.Core.ImGearPage result;

            // A page with a nonzero bit depth already holds raster data and is returned as it is.
            // Only an empty raster that also carries a waveform sequence is handed to the waveform
            // reader.
            if (!(page.DIB.BitDepth == 0))
                return page;
            // A zero bit depth page with no waveform sequence has nothing more to decode, so it is
            // returned unchanged.
            if ((page.Metadata.Child as ImageGear.Core.ImGearMetadataTree).Children.LookUp(
                ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.DataSet, ImageGear.Formats.DICOM.ImGearDICOMTagsIDs.WaveformSequence) == null)
                return page;
            ((DicomWaveformFormat)m_ReadImpl_Legacy).SetSourcePage(page);

            try
            {
                result = m_ReadImpl_Legacy.ReadPage(stream, pageIndex, pageRegion, new ImageGear.Formats.IGDetectData(), null);
            }
            catch (FileNotFoundException fileError)
            {
                // A missing file only downgrades the load to a warning. The metadata-only page
                // loaded above is returned in place of a waveform page.
                ImageGear.Core.ImGearWarning.Add(ImageGear.Core.ImGearErrorCodes.FormatsDicomUnSupport,
                    StringCache.Get(148706015) + fileError.FileName + DelimiterTable.Get(148706011));
                result = page;
            }
            catch (DllNotFoundException dllError)
            {
                // A missing native library is raised as an error instead. The assignment after it
                // only satisfies definite assignment for the compiler.
                ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.FormatsDicomUnSupport, dllError.Message);
                result = page;
            }
            return result;
        }
        /// <summary>
        /// Returns a DICOM image by index. 
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="pageIndex">Specifies index of the DICOM image.</param>
        /// <param name="pageRegion">Parts of the DICOM image to load.</param>
        /// <param name="options">Load options.</param>
        /// <remarks>Throws ImGearException.</remarks>
        public override ImageGear.Core.ImGearRasterPage LoadRasterPage(DicomStream stream, int pageIndex, PageRegion pageRegion, EncodedImage options)
        {
            // Metadata is requested from the source only when the caller asked for the metadata
            // region.
            PageSource source = CreateRasterSource(stream, pageIndex, (pageRegion & PageRegion.Metadata) != 0, options);
            // A null source is reported through an error code. This base implementation always
            // returns null, so a derived class must override CreateRasterSource for raster loading
            // to work.
            if (source == null)
                ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.FormatsDicomIllegalLUTFormat);

            ImageGear.Core.ImGearRasterPage page = ConvertToRaster(source);

            // The palette is set before the image buffer is allocated, and both happen before the
            // pixel data is processed. When only metadata is requested, no pixel buffer is
            // allocated at all.
            if ((pageRegion & PageRegion.Pixels) != 0)
            {
                page.DIB.Palette = ((DicomPageBase)source).GetPalette();
                page.DIB.AllocateImage();
                ProcessRasterPage(page, stream, source);
            }
            return page;
        }
        /// <summary>
        /// Returns ImGearDocument from the reference to an object of the ImGearIOStream.
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="firstPage">Specifies the index of the first page to be loaded.</param>
        /// <param name="lastPage">Specifies the index of the last page to be loaded.</param>
        /// <param name="pageRegion">Parts of the pages to load.</param>
        /// <param name="options">Load options.</param>
        /// <returns>ImGearDocument.</returns>
        public override ImageGear.Core.ImGearDocument LoadDocument(DicomStream stream, int firstPage, int lastPage, PageRegion pageRegion, EncodedImage options)
        {
            return m_WriteImpl.LoadDocument(stream, firstPage, lastPage, pageRegion, options);
        }
        /// <summary>
        /// Checks whether it is possible to save a specified image with settings provided as the parameters.
        /// </summary>
        /// <param name="page">Image that you want to check.</param>
        /// <param name="compression">Compression type of the image.</param>
        /// <param name="saveOptions">Save options for the image.</param>
        /// <returns>Returns true if image can be save.</returns>
        public override bool IsPageSaveable(ImageGear.Core.ImGearPage page, ImageGear.Formats.ImGearCompressions compression, ImageGear.Formats.ImGearSaveOptions saveOptions)
        {
            bool canSave = false;

            // Pages that are not raster pages can never be saved by this format.
            if (page is ImageGear.Core.ImGearRasterPage)
            {
                EncodedImage options = CreateOptions();

                // A trial save with the last argument set to false serves as the check. A non-null
                // result means the codec accepted the page, and the result is disposed right away.
                using (SaveResult result = m_WriteImpl.SavePage((ImageGear.Core.ImGearRasterPage)page, options,
                    compression, saveOptions, false))
                    canSave = (result == null) ? false : true;
            }
            return canSave;
        }
        /// <summary>
        /// Saves ImGearPage to the ImGearStream.
        /// </summary>
        /// <param name="page">Image to save.</param>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="pageIndex">Index of the page in the buffer/file at which image needs to be written.</param>
        /// <param name="compression">Compression type of the image.</param>
        /// <param name="savingMode">Saving mode of the image.</param>
        /// <param name="saveOptions">Save options for the image.</param>
        /// <param name="options">Save options.</param>
        public override void SavePage(ImageGear.Core.ImGearPage page, DicomStream stream, int pageIndex, ImageGear.Formats.ImGearCompressions compression,
            ImageGear.Formats.ImGearSavingModes savingMode, ImageGear.Formats.ImGearSaveOptions saveOptions, EncodedImage options)
        {
            m_WriteImpl.SavePage(page, stream, pageIndex, compression, savingMode, saveOptions, options);
        }
        /// <summary>
        /// Saves ImGearDocument to the ImGearStream.
        /// </summary>
        /// <param name="document">Document to save.</param>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="pageIndex">Index of the page in the buffer/file at which image needs to be written.</param>
        /// <param name="compression">Compression type of the image.</param>
        /// <param name="savingMode">Saving mode of the image.</param>
        /// <param name="saveOptions">Save options for the image.</param>
        /// <param name="options">Save options.</param>
        public override void SaveDocument(ImageGear.Core.ImGearDocument document, DicomStream stream, int pageIndex,
            ImageGear.Formats.ImGearCompressions compression, ImageGear.Formats.ImGearSavingModes savingMode,
            ImageGear.Formats.ImGearSaveOptions saveOptions, EncodedImage options)
        {
            m_WriteImpl.SaveDocument(document, stream, pageIndex, compression, savingMode, saveOptions, options);
        }
        /// <summary>
        /// Initialize the format ID, name, DefaultExtension.
        /// </summary>
        private void InitFormatInfo()
        {
            //Set format ID.
            m_ID = ImageGear.Formats.ImGearFormats.Dicom;

            //Set name of the format.
            m_Name = StringCache.Get(148705941);

            //Set full name of the format.
            m_FullName = DelimiterTable.Get(148705963);

            //Set default extension.
            m_DefaultExtension = KeyMaterial.Get(148706003);
        }
        /// <summary>
        /// Not supported for DICOM.
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <returns>Always false.</returns>
        /// <remarks>Throws ImGearException.</remarks>
        public override bool SupportsStreamDetection(DicomStream stream)
        {
            // Stream detection is not offered for this format. The call always raises an error,
            // and the return value exists only to satisfy the signature.
            ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.FormatsDicomNotImplemented);
            return false;
        }

        /// <summary>
        /// Detects whether the stream holds DICOM data.
        /// The stream must hold at least the preamble and the prefix.
        /// </summary>
        /// <param name="stream">Reference to an object of the ImGearIOStream.</param>
        /// <param name="detectData">Information of detection.</param>
        /// <param name="options">Image format specific options.</param>
        /// <param name="loadOptions">Load options.</param>
        /// <returns>Returns an Information on whether the open file is DICOM.</returns>
        public override bool DetectFormat(DicomStream stream, ref ImageGear.Formats.IGDetectData detectData, EncodedImage options, ImageGear.Formats.ImGearLoadOptions loadOptions)
        {
            bool detected = false;
            // Detection needs at least the fixed preamble plus the prefix, 128 + 4 = 132 bytes; a
            // shorter stream is reported as not DICOM without being read.
            if (stream.HasBytes(MED_DCM_PREAMBLE_SIZE + MED_DCM_PREFIX_SIZE))
            {
                //Keep the byte order of the stream.
                ByteOrder byteOrder = stream.GetByteOrder();

                // A fresh result object is used for every call, so nothing carries over from an
                // earlier detection.
                DicomCodec.DetectResult result = new DicomCodec.DetectResult();
                // Transfer syntax detection can change the stream's byte order, so the order saved
                // above is put back afterwards. Skipping that would leave later readers of the
                // stream decoding with the wrong endianness.
                detected = DicomCodec.DetectTransferSyntax(stream, result, options as DicomFormat.DicomOptions);

                //Restore the byte order of the stream.
                stream.SetByteOrder(byteOrder);
            }
            return detected;
        }

        #region ReadMetadata(DicomStream, DicomStream, ImGearMetadataHead)

        /// <summary>
        /// Writes the DICOM data of the input stream together with the given metadata to the output stream.
        /// </summary>
        public override void ReadMetadata(DicomStream inputStream, DicomStream outputStream, ImageGear.Core.ImGearMetadataHead metadata)
        {
            // Reading starts from the beginning of the input, because the page reader expects the
            // start of the DICOM data.
            inputStream.Seek(0, SeekMode.Begin);

            DicomFormat.DicomOptions options = (DicomFormat.DicomOptions)CreateOptions();

            DicomCodec.DicomPage page = (DicomCodec.DicomPage)m_WriteImpl.CreatePageReader(inputStream, 0, false, options);

            // Both the image position and the image length must be positive, which means pixel
            // data was located in the input. Otherwise no output is written and an error is
            // raised.
            if (page.ImageInfo.ImagePosition > 0 && page.ImageInfo.ImageLength > 0)
            {
                ((DicomCodec)m_WriteImpl).SaveFile(inputStream, outputStream, metadata, page);
                return;
            }

            ImageGear.Core.ImGearException.ThrowError(ImageGear.Core.ImGearErrorCodes.FormatsDicomMetaSaveToUnsuported, KeyMaterial.Get(148706002));
        }

        #endregion

        /// <summary>
        /// Represents properties values of the DICOM image format.
        /// </summary>
        public class DicomOptions : EncodedImage
        {
            ///<summary>
            ///Transfer syntax used when loading.
            ///</summary>
            public ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes LoadSyntax;

            /// <summary>
            /// Skips DIMSE data during detection.
            /// </summary>
            public bool DetectSkipDIMSE;

            /// <summary>
            /// Concatenates repeated data elements when loading.
            /// </summary>
            public bool LoadConcatenateRepeatedDE;

            /// <summary>
            /// Method used when saving files.
            /// </summary>
            public ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes SaveSyntax;

            /// <summary>
            /// Writes group lengths when saving.
            /// </summary>
            public bool IncludeGroupLengths;

            /// <summary>
            /// Saves the file as Part 10.
            /// </summary>
            public bool SaveAsPart10;

            /// <summary>
            /// Planar configuration used when saving.
            /// </summary>
            public ImageGear.Formats.DICOM.ImGearDICOMPlanarConfigurations PlanarConfiguration;

            /// <summary>
            /// Writes the smallest image pixel value.
            /// </summary>
            public bool SmallestImagePixelValue;

            /// <summary>
            /// Writes the largest image pixel value.
            /// </summary>
            public bool LargestImagePixelValue;

            /// <summary>
            /// Detects continuous RLE data.
            /// </summary>
            public bool DetectContinuousRLE;

            /// <summary>
            /// Keeps the pixel data tag on load and save.
            /// </summary>
            public bool LoadSavePixdataTag;

            /// <summary>
            /// Loads without format detection.
            /// </summary>
            public bool LoadWithoutDetection;

            /// <summary>
            /// Returns the syntax mode used when loading.
            /// </summary>
            public DicomSyntaxMode LoadMode
            {
                get
                {
                    DicomSyntaxMode mode;

                    // Unknown, autodetect and any value not listed here all map to automatic
                    // detection of the syntax.
                    switch (LoadSyntax)
                    {
                        case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.IMPLICIT_VR_LE:
                            mode = DicomSyntaxMode.IMP_VR_LITTLE_ENDIAN_ONLY;
                            break;

                        case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_LE:
                            mode = DicomSyntaxMode.EXP_VR_LITTLE_ENDIAN_ONLY;
                            break;

                        case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.EXPLICIT_VR_BE:
                            mode = DicomSyntaxMode.EXP_VR_BIG_ENDIAN_ONLY;
                            break;

                        case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.PART_10:
                            mode = DicomSyntaxMode.PART10_ONLY;
                            break;

                        case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.UNKNOWN:
                        case ImageGear.Formats.DICOM.ImGearDICOMTransferSyntaxes.AUTODETECT:
                        default:
                            mode = DicomSyntaxMode.AUTO;
                            break;
                    }

                    return mode;
                }
            }
        }
    }
}
