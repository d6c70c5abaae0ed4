using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections;
using System.Drawing.Imaging;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    /// <summary>
    /// Exception thrown by the TiffPdfWriter
    /// </summary>
    public class PdfException : ApplicationException
    {
        public PdfException()
        {
        }

        public PdfException(string message): base(message)
        {
        }

        public PdfException(Exception innerException)
            : base(null, innerException)
        {
        }

        public PdfException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Used to write .Tiff images out to PDF stream
    /// </summary>
    public class TiffPdfWriter : IDisposable
    {
        //
        // ctors etc.
        // 
        int _streamPosition;
        Stream _baseStream;
        Size _pageSize;

        /// <summary> Construct with a stream to write to. </summary>
        public TiffPdfWriter(Stream target)
        {
            _baseStream = target;
        }

        /// <summary> Construct giving a file path to write to. </summary>
        public TiffPdfWriter(string path)
        {
            FileStream fs = File.Open(path, FileMode.OpenOrCreate, FileAccess.Write);
            fs.SetLength(0); // truncate
            _baseStream = fs;
        }

        /// <summary> The number of pages in the PDF or bitmap. </summary>
        int _pages;
        public int Pages
        {
            get
            {
                return _pages;
            }
            set
            {
                _pages = value;
            }
        }

        /// <summary> The page size of the PDF to write. </summary>
        public Size PageSize
        {
            get
            {
                return _pageSize;
            }
            set
            {
                _pageSize = value;
            }
        }

        /// <summary> Set the page size in DPI givent the source bitmap
        /// </summary>
        /// <param name="bitmap"></param>
        public void SetPageSize(Bitmap bitmap)
        {
            // PDF user space is 72 units per inch: the size in inches is turned into points.
            int width = (int)(bitmap.Width * 72 / bitmap.HorizontalResolution);
            int height = (int)(bitmap.Height * 72 / bitmap.VerticalResolution);

            Size size = new Size(width, height);

            PageSize = new Size(width, height);
        }

        /// <summary>
        /// Write document begin and pages catalog
        /// </summary>
        public void WriteBeginDocument()
        {
            //
            // reset output position tracking in case
            // we are writing a second doc out     
            _streamPosition = 0;

            // Object numbering and xref offsets start counting here, so nothing may be written
            // before this header.
            WriteLine("%PDF-1.3");
            // The header's binary comment line counts toward _streamPosition like any other
            // output, keeping later xref offsets correct.
            Write(binaryDataHeader, 0, binaryDataHeader.Length);

            // Must be the first xref entry: AddRoot throws if any entry already exists, and
            // WriteXrefTable takes its starting object number from entry 0.
            _xrefTable.AddRoot(3);

            // The catalog must be object 1 and the pages tree object 2, because the trailer
            // hardcodes "/Root 1 0 R" and the catalog hardcodes "/Pages 2 0 R".
            WriteCatalog();
            WritePages();
        }

        public void WriteBeginDocument(int pages)
        {
            Pages = pages;
            WriteBeginDocument();
        }

        public void WriteEndDocument()
        {
            // The info object is written after all pages, so its number is only known now and is
            // passed to the trailer.
            int infoObjectNumber = WriteInfoObject();

            WriteXrefTable();
            WriteTrailer(infoObjectNumber);

            WriteLine("startxref");
            // Byte offset of the "xref" keyword, recorded by WriteXrefTable; the trailer must
            // therefore come after the table.
            WriteLine("{0}", _startXrefPosition);
            WriteLine("%%EOF");
        }

        void WriteTrailer(int infoObjectNumber)
        {
            WriteLine("");
            WriteLine("trailer");
            WriteLine("<<");
            // ObjectNumber here already includes the info object and counts one past the last
            // written object.
            WriteLine("/Size {0}", ObjectNumber);
            WriteLine("/Info {0} 0 R", infoObjectNumber);
            WriteLine("/Root 1 0 R");
            WriteLine(">>");
        }

        int WriteInfoObject()
        {
            int infoObjectNumber = WriteBeginObject();
            WriteLine("<<");
            WriteLine("/ModDate (D:20031007142233-04'00')");
            WriteLine("/CreationDate (D:20031007142220-04'00')");
            WriteLine(">>");
            WriteEndObject();

            return infoObjectNumber;
        }

        void WriteCatalog()
        {
            WriteBeginObject();
            WriteLine("<<");
            WriteLine("/Type /Catalog");
            WriteLine("/Pages 2 0 R");
            WriteLine(">>");
            WriteEndObject();
        }

        // cannot write pages til we get number of pages
        //
        int _pagesRootObjectNumber = -1;
        /// <summary>
        /// Pages must be set before this runs; zero pages throws.
        /// </summary>
        void WritePages()
        {
            if (_pages == 0)
                throw new PdfException("You cannot call WritePages until you set the PageSize and Pages " +
                                       "properties");
            _pagesRootObjectNumber = WriteBeginObject();
            WriteLine("<<");
            WriteLine("/Type /Pages");
            Write("/Kids [ ");
            for (int i = 0; i < _pages; i++)
                Write("{0} 0 R ", 10 + i * 4); // page catalog objects have own generation no.

            WriteLine("] ");
            WriteLine("/Count {0}", _pages);
            WriteLine(">>");
            WriteEndObject();
        }

        // 
        // writing images
        //

        public void WriteImagePages(Bitmap bitmap)
        {
            int frames = 1;
            // Single-frame images are left on their default frame instead of calling
            // SelectActiveFrame.
            if (bitmap.GetFrameCount(FrameDimension.Page) > 1)
                frames = bitmap.GetFrameCount(FrameDimension.Page);

            for (int i = 0; i < frames; i++)
            {
                if (frames > 1) 
                    bitmap.SelectActiveFrame(FrameDimension.Page, i);
                
                // Pages are numbered by write order, so a frame count that differs from Pages
                // leaves /Kids and /Count out of step with the pages actually written.
                WriteImagePage(bitmap);
            }
        }

        // encodes and optionally writes to byte array
        byte[] EncodeBitmapToFax3(Bitmap bitmap)
        {
            byte[] encodedBytes;

            try
            {
                // A new encoder per page, since it keeps per-bitmap width, height and output state
                // in fields.
                CCITTGroup3Encoder cge = new CCITTGroup3Encoder();
                cge.EncodeBitmap(bitmap, out encodedBytes);
            }
            catch (Exception gx)
            {
                // Any encoder failure is wrapped so callers only have to catch PdfException.
                throw new PdfException("Unable to encode bitmap.", gx);
            }
            
            return encodedBytes;
        }

        int _currentPageNumber = 1;
        int _currentPageObjectNumber = -1;

        /// <summary> Compress image bitmap with CCITT and write it to the PDF stream.
        /// 
        /// This method will be recalled in the case of multi-page Tiffs
        /// </summary>
        /// <param name="bitmap"></param>
        public void WriteImagePage(Bitmap bitmap)
        {
            // encode it into CCITT T.4

            byte[] encodedBytes = null;

            // Color input is reduced to 1 bpp first; after conversion the bitmap variable refers
            // to the converted image, not the caller's bitmap.
            if (bitmap.PixelFormat == PixelFormat.Format32bppArgb)
            {
                bitmap = Tiff.Convert32bppTo1bpp(bitmap);
            }

            if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
            {
                bitmap = Tiff.Convert24BitTo1Bit(bitmap);
            }

            // Only 1 bpp bitmaps reach the fax encoder; any other format that remains after
            // conversion is rejected.
            if (bitmap.PixelFormat == PixelFormat.Format1bppIndexed)
                encodedBytes = EncodeBitmapToFax3(bitmap);
            else
                throw new PdfException("Bitmaps currently can only be PixelFormat.Format1bppIndexed");

            // make sure we know size of page images
            // to be assigned to the page
            //
            SetPageSize(bitmap);
            // Order matters: WritePage sets _currentPageObjectNumber, and the content and image
            // objects are numbered from it at +1 and +2.
            WritePage();
            int pageContentsNumber = WritePageContent();

            // Must match the /Im name and object number referenced from the page's /Resources.
            int imageObjectNumber = _currentPageObjectNumber + 2;
            WriteBeginObject(imageObjectNumber);

            // K 0 selects pure one-dimensional Group 3 coding, matching what CCITTGroup3Encoder
            // produces. EncodedByteAlign is set because each scan line is padded to a whole byte.
            WriteLine("<< /Type /XObject /Subtype /Image /Name /Im{2} /Width {0} /Height {1}\r" +
                      "/BitsPerComponent 1 /Filter /CCITTFaxDecode " +
                      "/DecodeParms << /K 0 /EncodedByteAlign true /Columns {0} /Rows {1} /BlackIs1 true >>\r" +
                      "/Decode [ 1 0 ] /ColorSpace /DeviceGray " +
                      "/Length {3} >>",
                      bitmap.Width, bitmap.Height, imageObjectNumber, encodedBytes.Length);

            WriteStreamInternal(encodedBytes, 0, encodedBytes.Length);
            WriteEndObject();

            // Advancing the page number moves the next page's objects four numbers further on.
            _currentPageNumber++;
        }

        int WritePageContent()
        {
            int imageObjectNumber = _currentPageObjectNumber + 2;

            // note a page parent is the previous obj.
            //
            int contentsObjectNumber = WriteBeginObject();
            // The image is drawn in a unit square, so scaling by the page size in points stretches
            // it over the whole MediaBox.
            string contents = string.Format(
                "q \t% Save graphic state\r" +
                "1 0 0 1 0 0 cm \t% Translate\r" +
                "1 0 0 1 0 0 cm \t% Rotate\r" +
                "{1} 0 0 {2} 0 0 cm \t% Scale\r" +
                "/Im{0} Do \t% paint the image\r" +
                "Q \t% restore graphic state",
                imageObjectNumber,
                PageSize.Width,
                PageSize.Height);

            //
            // write out the length
            WriteLine("<< /Length {0} >>",
                      contents.Length);
            WriteStreamInternal(contents);
            WriteEndObject();

            return contentsObjectNumber;
        }

        /// <summary> helper to write out stream contents from a byte[] buffer.
        /// Assumes length was already written to the stream dict.
        /// </summary>
        void WriteStreamInternal(byte[] streamBytes, int offset, int count)
        {
            try
            {
                WriteLine("stream");
                Write(streamBytes, offset, count);
                // The CRLF sits between the binary data and "endstream" and is not counted in
                // /Length.
                Write(endStreamByteArray, 0, 2);
                WriteLine("endstream");
            }
            finally
            {
                // nothing to clean up any more...
            }
        }

        void WriteStreamInternal(string content)
        {
            // The CR markers around the content are outside the counted /Length as well.
            Write("stream\r" + content + "\rendstream\r");
        }

        static byte[] endStreamByteArray = new byte[] { 0xD, 0xA };
        static ASCIIEncoding _ascii = (ASCIIEncoding)ASCIIEncoding.ASCII;

        #region Utils

        private static byte[] CrLf = new byte[] { 0xD, 0xA };
        private static byte[] Cr   = new byte[] { 0xD };

        /// <summary>
        /// PDF header binary-marker line: a '%' followed by four bytes above 127, then CRLF.
        /// </summary>
        private static byte[] binaryDataHeader = new byte[] {
            0x25, 0xE2, 0xE3, 0xCF, 0xD3, 0xD, 0xA
        };

        /// <summary> Writes out the page object. </summary>
        void WritePage()
        {
            // page start
            // cache this number for page resources
            //
            int currentindex = ObjectNumber;

            // Object number fixed from the page index, independent of how many objects came
            // before, so it matches the /Kids list already written.
            _currentPageObjectNumber = 10 + (_currentPageNumber - 1) * 4;

            WriteBeginObject(_currentPageObjectNumber);
            WriteLine("<<");
            WriteLine("/Type /Page");
            WriteLine("/MediaBox [ 0 0 {0} {1} ]", PageSize.Width, PageSize.Height);
            // Relies on WritePages having run first; until then _pagesRootObjectNumber is -1.
            WriteLine("/Parent {0} 0 R ", _pagesRootObjectNumber);

            // note that the image object number is next in sequence
            // after the page number
            //
            WriteLine("/Resources << /XObject << /Im{0} {0} 0 R >>" +
                                 " /ProcSet [ /PDF /ImageC ] >>", _currentPageObjectNumber + 2);

            WriteLine("/Contents {0} 0 R", _currentPageObjectNumber + 1);
            WriteLine(">>");
            WriteEndObject();
        }

        int _objectNumber = 1;

        /// <summary> Writes out the begin descriptor for an object.
        /// Returns the objectnummber.              
        ///
        /// Maintains the object number counter internally.
        /// </summary>
        public int WriteBeginObject()
        {
            // 
            // Update xref table
            // if we are writing to a non-random access stream
            // or we are fixing up object 1 PAGE is allowed to be
            // in either order, xref entries are required to be
            // in ascending order.
            // 
            _xrefTable.Add(new XrefEntry(ObjectNumber, _streamPosition, true));

            // start object
            WriteLine("{0} 0 obj", ObjectNumber);

            return ObjectNumber;
        }

        /// <summary> Writes out an object
        ///
        /// Used when the object number has already been written to the stream
        /// </summary>
        ///
        public int WriteBeginObject(int objectNumber)
        {
            // Jumping the counter ahead leaves gaps; WriteXrefTable fills those gaps with free
            // entries.
            ObjectNumber = objectNumber;
            return WriteBeginObject();
        }

        public void WriteEndObject()
        {
            WriteLine("endobj");
            // The next plain WriteBeginObject gets the following number, so page content lands at
            // page+1 and the image is explicitly set to +2.
            ObjectNumber++; // following object
        }

        /// <summary> Flushes and closes the underlying stream.
        /// Usually responsible for flushing and closing the client writer.
        /// </summary>
        public void Close()
        {
            BaseStream.Close();
        }

        /// <summary> The underlying stream. </summary>
        ///
        public Stream BaseStream
        {
            get
            {
                return _baseStream;
            }
        }

        // used for Xref table
        //
        XrefTable _xrefTable = new XrefTable();

        private class XrefEntry
        {
            public int ObjectNumber;
            public int Position;
            public int Generation;
            public bool IsInUse;

            public XrefEntry(int objectNumber, int position, int generation, bool isInUse)
            {
                ObjectNumber = objectNumber;
                Position = position;
                Generation = generation;
                IsInUse = isInUse;
            }

            public XrefEntry(int objectNumber, int position, bool isInUse)
                : this(objectNumber, position, 0, isInUse)
            { }

            /// <summary>
            /// Each line is 10-digit offset, 5-digit generation and n or f. With a trailing space
            /// plus the single CR from WriteLine it reaches the 20 bytes an xref entry needs.
            /// </summary>
            public void WriteTo(TiffPdfWriter writer)
            {
                writer.WriteLine("{0:0000000000} {1:00000} {2} ",
                    Position, Generation, (IsInUse) ? "n" : "f");
            }
        } 

        private class XrefTable : IEnumerable
        {
            ArrayList _xrefList = new ArrayList();

            // keep track of the last free pointer for new free entries
            XrefEntry _lastFreeEntry = null;

            public XrefTable()
            { }

            public XrefEntry this[int index]
            {
                get
                {
                    return (XrefEntry)_xrefList[index];
                }
            }

            public int Count
            {
                get
                {
                    return _xrefList.Count;
                }
            }

            public void AddRoot(int position)
            {
                System.Diagnostics.Debug.Assert(_xrefList.Count == 0);
                if (_xrefList.Count > 0)
                    throw new InvalidOperationException();

                // Object 0 is always free with generation 65535. The position passed in is written
                // as its next-free link.
                _xrefList.Add(new XrefEntry(0, position, 0xFFFF, false));
            }

            public void Add(XrefEntry e)
            {
                _xrefList.Add(e);

                // is this a free entry?
                //
                if (!e.IsInUse)
                    _lastFreeEntry = e;
            }

            public void InsertAt(int index, XrefEntry e)
            {
                _xrefList.Insert(index, e);
            }

            public XrefEntry LastFreeEntry
            {
                get
                {
                    return _lastFreeEntry;
                }
            }

            public void SetLastFreeEntry(XrefEntry entry)
            {
                if (_lastFreeEntry == null ||
                    _lastFreeEntry.ObjectNumber < entry.ObjectNumber)
                    _lastFreeEntry = entry;
            }

            public IEnumerator GetEnumerator()
            {
                return _xrefList.GetEnumerator();
            }
        } 

        void WriteXrefTable()
        {
            if (_xrefTable.Count == 0) 
                return;

            // Records the byte offset of the "xref" line for startxref.
            _startXrefPosition = _streamPosition;

            // trailer objects MUST be in xref
            //
            int xrefStartingObjectNumber = _xrefTable[0].ObjectNumber;

            WriteLine("xref");
            WriteLine("{0} {1}", xrefStartingObjectNumber, ObjectNumber + 1);

            XrefEntry e = null;

            // Fill in any unassigned slots in the xreference table
            //
            for (int i = 0; i < ObjectNumber; i++)
            {
                XrefEntry e2 = _xrefTable[i];

                // any unset entries get pointed to the last free entry object in order
                if (e2.ObjectNumber != xrefStartingObjectNumber)
                {

                    // Inserts free entries for skipped object numbers (e.g. 5 to 9 before page
                    // object 10), so the table stays contiguous and in ascending order.
                    for (int j = xrefStartingObjectNumber;
                            j < e2.ObjectNumber;
                                j++)
                    {
                        e = new XrefEntry(j, j, 0xFFFF, false);

                        // to be written last
                        _xrefTable.InsertAt(i++, e);
                    }

                    // reset next object counting point
                    xrefStartingObjectNumber = e2.ObjectNumber;
                }

                xrefStartingObjectNumber++;
            }

            // free end entry is special
            //
            e = new XrefEntry(ObjectNumber + 1, 0, 0xFFFF, false);
            _xrefTable.Add(e);

            //
            // ObjectNumber is one too far here if we started at 1
            //
            foreach (XrefEntry entry in _xrefTable)
                //
                // We don't assume all object numbers are adjacent.  We do 
                // assume at least one subsection---and therefore that our
                // xrefTable contains at least one free entry with an object
                // number of zero.

                entry.WriteTo(this);

            WriteLine("");
        }

        int _startXrefPosition;

        #endregion

        public int ObjectNumber
        {
            get
            {
                return _objectNumber;
            }
            set
            {
                _objectNumber = value;
            }
        }

        // wrappers base output
        // used to compute _streamPosition
        //
        void Write(byte[] bytes, int offset, int count)
        {
            // Every output must go through these wrappers; writing to _baseStream directly would
            // throw off the xref offsets.
            _baseStream.Write(bytes, offset, count);
            _streamPosition += count;
        }

        void Write(string format, params object[] args)
        {
            Write(string.Format(format, args));
        }

        void Write(string value)
        {
            byte[] bytes = _ascii.GetBytes(value);
            if (bytes.Length > 0)
            {
                _baseStream.Write(bytes, 0, bytes.Length);
                _streamPosition += bytes.Length;
            }
        }

        #region ITextGenerator Members
        private bool _newlineIsCrOnly = true;

        void WriteLine(string value)
        {
            Write(value);
            if (!_newlineIsCrOnly)
                Write(CrLf, 0, 2);
            else
                Write(Cr, 0, 1);
        }

        // used for debugging
        // undoes WriteLine for streams
        void WriteCommentLine(string value)
        {
            WriteLine(value);
            // compensate for the newline
            if (_newlineIsCrOnly)
                _streamPosition -= value.Length + 1;
            else
                _streamPosition -= (value.Length + 2);
        }

        void WriteLine(string format, params object[] args)
        {
            WriteLine(string.Format(format, args));
        }
        #endregion

        /// <summary> Close the stream and free all managed resources. </summary>
        public void Dispose()
        {
            Close();
        }

        #region NoBackDoor
        /// <summary>
        /// Converts the TIFF bitmap passed to it to a PDF document. Each frame
        /// is converted to one page of the PDF document using Group 3 fax 
        /// encoding.
        /// </summary>
        /// <param name="bitmap">The Bitmap to convert.</param>
        /// <param name="target">Stream to write the output to.</param>
        public static void TiffToPdf(Bitmap bitmap, Stream target)
        {
            TiffPdfWriter npw = new TiffPdfWriter(target);
            // The frame count must be set before WriteBeginDocument, since the /Kids list is built
            // from it.
            npw.Pages = bitmap.GetFrameCount(FrameDimension.Page);
            npw.WriteBeginDocument();
            npw.WriteImagePages(bitmap);
            npw.WriteEndDocument();
            // Closes the target stream too, so callers cannot keep using it afterwards.
            npw.Close();
        }

        /// <summary>
        /// Converts the TIFF bitmap passed to it to a PDF document. Each frame
        /// is converted to one page of the PDF document using Group 3 fax 
        /// encoding.
        /// </summary>
        /// <param name="source">Stream to read the encoded bitmap
        /// from.</param>
        /// <param name="target">Stream to write the output to.</param>
        public static void TiffToPdf(Stream source, Stream target)
        {
            Bitmap bitmap = null;

            try
            {
                bitmap = new Bitmap(source);
                TiffToPdf(bitmap, target);
            }
            finally
            {
                if (bitmap != null)
                    bitmap.Dispose();
            }
        }

        /// <summary>
        /// Converts the TIFF bitmap passed to it to a PDF document. Each frame
        /// is converted to one page of the PDF document using Group 3 fax 
        /// encoding.
        /// </summary>
        /// <param name="bitmapBytes">Bitmap to convert into PDF (may be 
        /// multipage).</param>
        /// <param name="target">Stream to write the output to.</param>
        public static void TiffToPdf(byte[] bitmapBytes, Stream target)
        {
            TiffToPdf(ToMemoryStream(bitmapBytes), target);
        }

        // used for helping bitmap conversions
        //
        static MemoryStream ToMemoryStream(byte[] pba)
        {
            MemoryStream ms = new MemoryStream(pba.Length);
            ms.Write(pba, 0, pba.Length);
            // Rewound so Bitmap reads from the start.
            ms.Seek(0, SeekOrigin.Begin);
            return ms;
        }
        #endregion
    }
}
