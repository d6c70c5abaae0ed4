namespace Landmark.Infrastructure.CrossCutting.Utility.Printing
{
    using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using TheArtOfDev.HtmlRenderer.WPF;

    /// <summary>
    /// A class to represent a print item.
    /// </summary>
    public class PrintItem : IDisposable
    {
        /// <summary>
        /// Stays null until the Bytes getter first creates the list.
        /// </summary>
        private List<byte[]> _bytes = null;

        /// <summary>
        /// Stays null until the PrintDoc getter first creates the document and attaches the page
        /// handler.
        /// </summary>
        private PrintDocument _printDoc = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintItem"/> class.
        /// </summary>
        /// <param name="bytes">The bytes of the item to be printed.</param>
        /// <param name="printername">The target printer name.</param>
        /// <param name="copies">Number of copies to be printed.</param>
        /// <param name="collate">If set to true, the output is to be collated.</param>
        /// <param name="frompage">The starting page to print.</param>
        /// <param name="topage">The ending page to print.</param>
        public PrintItem(byte[] bytes, string printername, int copies = 1, bool collate = false, int frompage = -1, int topage = -1)
        {
           

            Bytes.Add(bytes);
            ApplyPrinterSettings(printername, copies, collate, frompage, topage);
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintItem"/> class.
        /// </summary>
        /// <param name="bytes">The bytes of the item to be printed.</param>
        /// <param name="printername">The target printer name.</param>
        /// <param name="copies">Number of copies to be printed.</param>
        /// <param name="collate">If set to true, the output is to be collated.</param>
        /// <param name="frompage">The starting page to print.</param>
        /// <param name="topage">The ending page to print.</param>
        public PrintItem(byte[][] bytes, string printername, int copies = 1, bool collate = false, int frompage = -1, int topage = -1)
        {
            // A null array throws from the foreach. Null elements inside it are added as they are.
            foreach (byte[] b in bytes)
            {
                Bytes.Add(b);
            }

            ApplyPrinterSettings(printername, copies, collate, frompage, topage);
        }

       
        /// <summary>
        /// Initializes a new instance of the <see cref="PrintItem"/> class.
        /// </summary>
        /// <param name="annotationText">The annotation text.</param>
        /// <param name="printerName">Name of the printer.</param>
        public PrintItem(List<string> annotationText, string printerName)
        {
            // Reading PrintDoc creates the document and attaches PrintLabelPage, so the printer
            // name is set on the same instance that PrintToPrinter prints.
            this.PrintDoc.PrinterSettings.PrinterName = printerName;
            this.PrinterName = printerName;
            this.AnnotationText = annotationText;
        }

        /// <summary>
        /// Stores the printer options and applies them to the print document.
        /// </summary>
        private void ApplyPrinterSettings(string printername, int copies, bool collate, int frompage, int topage)
        {
            this.PrinterName = printername;
            this.Copies = copies;
            this.Collate = collate;
            this.FromPage = frompage;
            this.ToPage = topage;
            PrinterSettings settings = this.PrintDoc.PrinterSettings;
            settings.PrinterName = printername;
            settings.Copies = (short)copies;
            settings.Collate = collate;
            if (frompage >= 0 && topage >= 0)
            {
                settings.PrintRange = PrintRange.SomePages;
                settings.FromPage = frompage;
                settings.ToPage = topage;
            }
        }

        /// <summary>
        /// Gets or sets the number of copies to print.
        /// </summary>
        /// <value>
        /// The copies.
        /// </value>
        public int Copies { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the output is to be collated.
        /// </summary>
        /// <value>
        ///   <c>true</c> if collate; otherwise, <c>false</c>.
        /// </value>
        public bool Collate { get; set; }

        /// <summary>
        /// Gets or sets the starting page to print.
        /// </summary>
        /// <value>
        /// from page.
        /// </value>
        public int FromPage { get; set; }

        /// <summary>
        /// Gets or sets the ending page to print.
        /// </summary>
        /// <value>
        /// The end page.
        /// </value>
        public int ToPage { get; set; }

        /// <summary>
        /// Gets or sets the name of the printer to send items to be printed to.
        /// </summary>
        /// <value>
        /// The name of the printer.
        /// </value>
        public string PrinterName { get; set; }

        /// <summary>
        /// Gets or sets the annotation (or watermark) image file.
        /// </summary>
        /// <value>
        /// The image file.
        /// </value>
        public string ImageFile { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PrintItem"/> is Html format.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is html; otherwise, <c>false</c>.
        /// </value>
        public bool IsHtml { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PrintItem"/> is barcode format.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is barcode; otherwise, <c>false</c>.
        /// </value>
        public bool IsBarcode { get; set; }

        /// <summary>
        /// Gets or sets the text to be annotated.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the annotation text.
        /// </summary>
        /// <value>
        /// The annotation text.
        /// </value>
        public List<string> AnnotationText { get; set; }

        /// <summary>
        /// Gets or sets the font size of the annotation text.
        /// </summary>
        /// <value>
        /// The size of the annotation font.
        /// </value>
        public int AnnotationFontSize { get; set; }

        /// <summary>
        /// Gets or sets the name of the annotation font.
        /// </summary>
        /// <value>
        /// The name of the annotation font.
        /// </value>
        public string AnnotationFontName { get; set; }

        /// <summary>
        /// Gets or sets the color of the annotation text.
        /// </summary>
        /// <value>
        /// The color of the annotation text.
        /// </value>
        public string AnnotationTextColor { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether annotation output should pad the image by expanding the image on the side(s) where the annotation will be applied to
        /// increase whitespace for the annotation. If false, then the annotation will be applied over the content stamping what is already in the image
        /// replacing the pixels of that printing blob or erasing the text line if it happens to match the blob or write over text if it is on that text line. 
        /// If true, then you will have the option to apply different text directions
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add white space]; otherwise, <c>false</c>.
        /// </value>
        public bool AddWhiteSpace { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether image output should be left in the original dimensions and instead perform the annotation directly over the
        /// existing image. This means that a printed page with annotation will not have the same dimensions as the original page whether portrait or landscape.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [preserve original image dimensions]; otherwise, <c>false</c>.
        /// </value>
        public bool PreserveOriginalImageDimensions { get; set; }

        /// <summary>
        /// Gets or sets the page side to apply annotation.
        /// </summary>
        /// <value>
        /// The page side to apply annotation.
        /// </value>
        public PageSide PageSideToApplyAnnotation { get; set; }

        /// <summary>
        /// Gets or sets X, the x location of where the annotation will start (upper left corner of the annotation block)
        /// </summary>
        /// <value>
        /// The x location to start annotation.
        /// </value>
        private int XLoc { get; set; }

        /// <summary>
        /// Gets or sets Y, the y location of where the annotation will start (upper left corner of the annotation block)
        /// </summary>
        /// <value>
        /// The y location to start annotation.
        /// </value>
        private int YLoc { get; set; }

        /// <summary>
        /// Gets or sets the annotation text direction.
        /// </summary>
        /// <value>
        /// The direction of the annotation text.
        /// </value>
        public TextDirection AnnotationTextDirection { get; set; }

        /// <summary>
        /// Gets or sets the x-location offset to a horizontal annotation. This is used if whitespace is not added with existing image
        /// reserved to be preserved. In that case where there is reserved whitespace in the output, the annotation is forced to that
        /// location in XLoc or YLoc.
        /// </summary>
        /// <value>
        /// The Horizontal Offset
        /// </value>
        public int HOROFF { get; set; }

        /// <summary>
        /// Gets the bytes (page content).
        /// </summary>
        /// <value>
        /// The bytes.
        /// </value>
        private List<byte[]> Bytes
        {
            get
            {
                // Created on first read, so callers never see a null list.
                if (_bytes == null)
                    _bytes = new List<byte[]>();
                return _bytes;
            }
        }

        /// <summary>
        /// Gets the print document on which the item is to be printed.
        /// </summary>
        /// <value>
        /// The print document.
        /// </value>
        public PrintDocument PrintDoc
        {
            get
            {
                // The handler is attached only here, when the document is created. Attaching it
                // anywhere else as well would draw the stamp twice per page.
                if (_printDoc == null)
                {
                    _printDoc = new PrintDocument();
                    _printDoc.PrintPage += PrintLabelPage;
                }

                return _printDoc;
            }
        }

        /// <summary>
        /// Converts <see cref="ImageManipulation.TextDirection" /> to <see cref="StringFormatFlags" />.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <returns></returns>
        private StringFormatFlags TextDirectionToStringFormatFlag(Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.TextDirection direction)
        {
            // LEFT_TO_RIGHT and any unlisted value map to NoWrap, which PrintLabelPage ORs in
            // anyway, so they add no direction flag.
            switch (direction)
            {
                case ImageManipulation.TextDirection.BOTTOM_TO_TOP:
                    return StringFormatFlags.DirectionRightToLeft | StringFormatFlags.DirectionVertical;
                case ImageManipulation.TextDirection.RIGHT_TO_LEFT:
                    return StringFormatFlags.DirectionRightToLeft;
                case ImageManipulation.TextDirection.TOP_TO_BOTTOM:
                    return StringFormatFlags.DirectionVertical;
                default:
                    return StringFormatFlags.NoWrap;
            }
        }

        /// <summary>
        /// Gets how to rotate or flip the image
        /// </summary>
        /// <param name="direction">The direction of the text annotation that will be applied to the image</param>
        /// <returns></returns>
        public RotateFlipType GetRotateFlip(TextDirection direction)
        {
            // The watermark image and the HTML bitmap are turned to follow the text direction.
            // Rotate180FlipX gives the same result as a vertical flip with no rotation.
            switch (direction)
            {
                case TextDirection.BOTTOM_TO_TOP:
                    return RotateFlipType.Rotate90FlipNone;
                case TextDirection.RIGHT_TO_LEFT:
                    return RotateFlipType.Rotate180FlipX;
                case TextDirection.TOP_TO_BOTTOM:
                    return RotateFlipType.Rotate270FlipNone;
                default:
                    return RotateFlipType.RotateNoneFlipNone;
            }
        }

        /// <summary>
        /// Converts PageSide to X and Y location.
        /// </summary>
        /// <param name="direction">The direction.</param>
        /// <param name="side">The side.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="strWidth">Width of the annotation string.</param>
        /// <param name="strHeight">Height of the annotation string.</param>
        /// <returns></returns>
        private KeyValuePair<float, float> PageSideToXAndY(TextDirection direction, PageSide side, float width, float height, float strWidth, float strHeight, PrintPageEventArgs e)
        {
            KeyValuePair<float, float> ret = new KeyValuePair<float, float>();
            // HTML sizes arrive in printer pixels and are scaled down by dpi/96 into the page
            // units the other offsets use. For example, 1200 px at 600 dpi becomes 1200 / 6.25 =
            // 192.
            if (IsHtml)
            {
                int y = e.PageSettings.PrinterResolution.Y;
                // Some printers report only an X resolution. With a zero Y the division below
                // would be by zero, so X is used instead.
                if (y == 0)
                    y = e.PageSettings.PrinterResolution.X;
                strWidth = (float)(strWidth / (e.PageSettings.PrinterResolution.X / 96.0));
                strHeight = (float)(strHeight / (y / 96.0));
            }

            // Right-aligned x, so the block ends at the right edge. For example, a width of 850
            // and a string of 200 give 650.
            float strleft = width - strWidth;

            float strright = 0;
            // Centred x. For example, 850 / 2 - 200 / 2 = 325.
            float mid = (width / 2) - (strWidth / 2);

            // in order for the string to be positioned correctly when the direction is right to left or bottom to
            // top we need to start at the farthest point and work back.
            if (direction == TextDirection.RIGHT_TO_LEFT || direction == TextDirection.BOTTOM_TO_TOP)
            {
                // For reversed directions the anchor is the far end of the text. RIGHT uses the
                // full width, and the other sides shift by the string width, so mid 325 becomes
                // 525.
                strleft = width;
                strright = strWidth;
                mid += strWidth;
            }

            // A side not listed here leaves ret at (0, 0).
            switch (side)
            {
                case PageSide.BOTTOM:
                    // The top of the block sits strHeight above the bottom edge. x is 0, or
                    // strWidth for reversed directions; mid and strleft are not used.
                    ret = new KeyValuePair<float, float>(strright, height - strHeight);
                    break;
                case PageSide.NONE:
                    // X and Y are set up in SetParameters
                    ret = new KeyValuePair<float, float>(XLoc, YLoc);
                    break;
                case PageSide.LEFT:
                case PageSide.TOP:
                    // if the annotation is CounterClockwise or Clockwise then default to starting at the "left" of the page
                    ret = new KeyValuePair<float, float>(strright, 0);
                    break;
                case PageSide.TOPCENTER:
                    ret = new KeyValuePair<float, float>(mid, 0);
                    break;
                case PageSide.RIGHT:
                    // RIGHT always starts at the top edge.
                    ret = new KeyValuePair<float, float>(strleft, 0);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// GetHtmlImage converts the html string into a bitmap and formats it and sets its size.
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <returns>WPF BitmapFrame</returns>
        private BitmapFrame GetHtmlImage(PrintPageEventArgs e)
        {
            List<string> FontTags = new List<string>();
            // The HTML is rendered at printer pixel size, so a CSS size given at 96 per inch is
            // scaled up. Size 12 at 600 dpi gives 75px, and the default 10 gives 62.5px.
            if (AnnotationFontSize > 0)
                FontTags.Add(string.Format("font-size: {0}px", (AnnotationFontSize* (e.PageSettings.PrinterResolution.X / 96.0))));
            else
                FontTags.Add(string.Format("font-size: {0}px", (10* (e.PageSettings.PrinterResolution.X / 96.0))));
            // Font name and colour go into the style attribute unchanged. Blank values are left
            // out, so the renderer's own defaults apply.
            if (!string.IsNullOrWhiteSpace(AnnotationFontName))
                FontTags.Add("font-family: " + AnnotationFontName);
            if (!string.IsNullOrWhiteSpace(AnnotationTextColor))
                FontTags.Add("color: " + AnnotationTextColor);

            // Text is the raw setting, not the split AnnotationText. Any "|" separators therefore
            // stay inside the HTML.
            string adjustedHtmlString = "<div style='width: 100%; " + string.Join(";", FontTags) + "'>" + this.Text + "</div>";

            ICollection<System.Windows.Media.FontFamily> resFontFamilies = null;
            // When the pack scheme is registered, fonts come from the application's fonts resource
            // folder. Otherwise they are read from fonts/ under the process working directory.
            // This runs on every printed page.
            resFontFamilies = UriParser.IsKnownScheme("pack") ? Fonts.GetFontFamilies(new Uri("pack://application:,,,/"), "./fonts/") : Fonts.GetFontFamilies(Path.Combine(Environment.CurrentDirectory, "fonts/"));
            foreach (var fontFamily in resFontFamilies)
            {
                HtmlRender.AddFontFamily(fontFamily);
            }


            int y = e.PageSettings.PrinterResolution.Y;
            if (y == 0)
                y = e.PageSettings.PrinterResolution.X;

            // Layout width is fixed to the page width in printer pixels. Minimum height 0 lets the
            // content decide, and the maximum is the page height. For example, 850 wide at 600 dpi
            // gives 5312.5.
            BitmapFrame image = HtmlRender.RenderToImage(adjustedHtmlString, new System.Windows.Size(e.PageBounds.Width * (e.PageSettings.PrinterResolution.X / 96.0), 0),
                new System.Windows.Size(e.PageBounds.Width * (e.PageSettings.PrinterResolution.X / 96.0), e.PageBounds.Height * (y / 96.0)));

            return image;
        }

        /// <summary>
        /// PrintLabelPage handles the drawing of the awards on job comp output.
        /// </summary>
        /// <param name="sender">The System.Drawing.Printing.PrintDocument</param>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs</param>
        public void PrintLabelPage(object sender, PrintPageEventArgs e)
        {
            // The Font is built in every mode and is always used for measuring. Outside HTML mode
            // AnnotationFontSize has to be positive, because a zero-size Font is rejected; in HTML
            // mode an unset size takes the HTML default of 10, as GetHtmlImage does.
            using (Font myfont = new Font(this.AnnotationFontName, this.IsHtml && this.AnnotationFontSize <= 0 ? 10 : this.AnnotationFontSize, GraphicsUnit.Point))
            {
                // Aggregate throws on an empty or null list, so the Text setting must supply at
                // least one non-empty line. In barcode mode this joined string is parsed as JSON,
                // with each "|" already turned into a line break.
                string annotation = this.AnnotationText.Aggregate((x, y) => x + Environment.NewLine + y);
                // define the StringFormat based on text direction and style. We do not allow wrap because the text cannot be infinite on the page and we are dropping in whole lines.

                StringFormatFlags strFormatFlag = StringFormatFlags.NoWrap | TextDirectionToStringFormatFlag(this.AnnotationTextDirection);

                using (StringFormat strFormat = new StringFormat(strFormatFlag))
                {
                    BitmapFrame bitmapImage = null;
                    SizeF size = new SizeF();
                    // The HTML bitmap is rendered once here and reused for drawing, so its size
                    // and content match.
                    if (IsHtml)
                        bitmapImage = GetSizeHtml(e, out size);
                    else
                        size = GetSize(e, myfont, annotation, strFormat);

                    int x, y, px, py;
                    // x and y are the plain anchor used for the image file. px and py add HOROFF
                    // and are used only for the text.
                    size = GetUpdatedSize(e, size, out x, out y, out px, out py);

                    if (IsHtml)
                        DrawAnnotationHtml(myfont, e.Graphics, px, py, e, bitmapImage: bitmapImage);
                    else if (this.IsBarcode) //disable barcode rotation
                        DrawBarcodeAnnotation(e, annotation, px, py);
                    else
                        DrawAnnotation(e, myfont, annotation, strFormat, px, py);

                    // Drawn after the annotation, so an overlapping image paints over the text.
                    AddImageFile(e, size, x, y);
                }
            }

            // Each job prints exactly one page.
            e.HasMorePages = false;
        }

        /// <summary>
        /// AddImageFile adds the passed in Annotation (or Watermark) Image to the Graphics bitmap file.
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs</param>
        /// <param name="size">The annotation height and width.</param>
        /// <param name="x">The x point to start the annotation.</param>
        /// <param name="y">The y point to start the annotation.</param>
        private void AddImageFile(PrintPageEventArgs e, SizeF size, int x, int y)
        {
            // The path is resolved against the assembly's folder, not the working directory. If
            // ImageFile is rooted, Path.Combine returns it unchanged. A missing file is skipped
            // without error.
            if (!string.IsNullOrWhiteSpace(this.ImageFile))
            {
                string localDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                localDir = Path.Combine(localDir, this.ImageFile);

                if (File.Exists(localDir))
                {
                    using (Bitmap image = new Bitmap(localDir))
                    {
                        RotateFlipType rft = GetRotateFlip(AnnotationTextDirection);
                        if (rft != RotateFlipType.RotateNoneFlipNone) 
                            image.RotateFlip(rft);
                        e.Graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                        e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        ImageAttributes imageAttr = new ImageAttributes();
                        float width = size.Width;
                        float height = size.Height;
                        // The HTML size is converted back to page units, as in PageSideToXAndY,
                        // before the clamp below.
                        if (IsHtml)
                        {
                            int y1 = e.PageSettings.PrinterResolution.Y;
                            if (y1 == 0)
                                y1 = e.PageSettings.PrinterResolution.X;
                            width = (float)(width / (e.PageSettings.PrinterResolution.X / 96.0));
                            height = (float)(height / (y1 / 96.0));
                        }
                        //This is to prevent the image from being drawn outside of available space.
                        float X = x >= e.Graphics.VisibleClipBounds.Size.Width - width ? e.Graphics.VisibleClipBounds.Size.Width - width : x;
                        // For example, clip height 1100, height 50 and y 1080 give Y = 1050.
                        float Y = y >= e.Graphics.VisibleClipBounds.Size.Height - height ? e.Graphics.VisibleClipBounds.Size.Height - height : y;
                        // The Point overload draws the bitmap at its physical size, taken from its
                        // own resolution, without scaling it to the annotation size.
                        e.Graphics.DrawImage(image, new Point((int)X, (int)Y));
                    }
                }
            }
        }

        /// <summary>
        /// Gets the size of the updated annotation x and y.
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <param name="size">The annotation height and width.</param>
        /// <param name="x">The x point to start the annotation.</param>
        /// <param name="y">The y point to start the annotation.</param>
        /// <param name="px">The x point to start the annotation, adjusted if we are setup for Horizontal Offset</param>
        /// <param name="py">The y point to start the annotation, adjusted if we are setup for Horizontal Offset</param>
        /// <returns>The Height and Width of the String</returns>
        private SizeF GetUpdatedSize(PrintPageEventArgs e, SizeF size, out int x, out int y, out int px, out int py)
        {
            KeyValuePair<float, float> xandyloc = PageSideToXAndY(this.AnnotationTextDirection, this.PageSideToApplyAnnotation, e.Graphics.VisibleClipBounds.Size.Width, e.Graphics.VisibleClipBounds.Size.Height, size.Width, size.Height, e);
           
            // AwayFromZero rounds 12.5 to 13. The default banker's rounding would give 12.
            x = Convert.ToInt32(Math.Round(xandyloc.Key, 0, MidpointRounding.AwayFromZero));
            y = Convert.ToInt32(Math.Round(xandyloc.Value, 0, MidpointRounding.AwayFromZero));

            // HOROFF moves x only for LEFT_TO_RIGHT and y only for BOTTOM_TO_TOP; other directions
            // ignore it. For example, x 100 with HOROFF 20 gives px 120.
            px = this.AnnotationTextDirection == TextDirection.LEFT_TO_RIGHT ? x + this.HOROFF : x;
            py = this.AnnotationTextDirection == TextDirection.BOTTOM_TO_TOP ? y + this.HOROFF : y;
            return size;

        }

        /// <summary>
        /// Gets the image point.
        /// </summary>
        /// <param name="size">The page bounds size.</param>
        /// <param name="direction">The text direction.</param>
        /// <param name="side">The page side to apply the annotation.</param>
        /// <param name="width">The width of the image.</param>
        /// <param name="height">The height of the image.</param>
        /// <param name="y">The y point to start the annotation.</param>
        /// <returns>The point to start the annotation.</returns>
        private System.Drawing.Point GetImagePoint(Size size, Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.TextDirection direction, PageSide side, int width, int height, int y)
        {
            switch (direction)
            {
                case TextDirection.BOTTOM_TO_TOP:
                    return new System.Drawing.Point(size.Width - width, y);
                case TextDirection.RIGHT_TO_LEFT:
                    return new System.Drawing.Point(5, y);
                case TextDirection.TOP_TO_BOTTOM:
                    return new System.Drawing.Point(size.Width - width, y);
                default:
                    return new System.Drawing.Point(5, 5);
            }
        }

        /// <summary>
        /// DrawAnnotationHtml handles the drawing of the awards on job comp output.
        /// </summary>
        /// <param name="myfont">The annotation font.</param>
        /// <param name="g">The System.Drawing.Graphics.</param>
        /// <param name="x">The x point to start the annotation.</param>
        /// <param name="y">The y point to start the annotation.</param>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <param name="bitmapImage">The bitmap Image of the html string.</param>
        private void DrawAnnotationHtml(Font myfont, Graphics g, int x, int y, PrintPageEventArgs e, BitmapFrame bitmapImage = null)
        {
            // With no rendered bitmap, nothing is drawn.
            if (bitmapImage == null)
                return;

            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

            using (Bitmap image = GetBitmap(bitmapImage))
            {
                RotateFlipType rft = GetRotateFlip(AnnotationTextDirection);
                if (rft != RotateFlipType.RotateNoneFlipNone) 
                    image.RotateFlip(rft);
                // Measured after RotateFlip, so a 90° or 270° turn swaps width and height. The
                // bitmap is scaled from printer pixels back to page units; for example, 5312 px at
                // 600 dpi gives 849.
                int destWidth = (int)(image.Width / (e.PageSettings.PrinterResolution.X / 96.0));
                int y1 = e.PageSettings.PrinterResolution.Y;
                if (y1 == 0)
                    y1 = e.PageSettings.PrinterResolution.X;
                int destHeight = (int)(image.Height / (y1 / 96.0));
                // The clamp keeps the whole bitmap inside the clip. A bitmap larger than the clip
                // ends up at a negative position.
                float X = x >= g.VisibleClipBounds.Size.Width - destWidth ? g.VisibleClipBounds.Size.Width - destWidth : x;
                float Y = y >= g.VisibleClipBounds.Size.Height - destHeight ? g.VisibleClipBounds.Size.Height - destHeight : y;
                g.DrawImage(image, new System.Drawing.Rectangle(new System.Drawing.Point((int)X, (int)Y), new System.Drawing.Size(destWidth, destHeight)));
            }
        }

        /// <summary>
        /// Gets a Graphics.Bitmap using the passed in BitmapSource.
        /// </summary>
        /// <param name="source">The BitmapSource</param>
        /// <returns>
        /// A Bitmap
        /// </returns>
        private static Bitmap GetBitmap(BitmapSource source)
        {
            // The copy writes Height * Stride bytes of 32-bit premultiplied pixels. The source
            // therefore has to hold four bytes per pixel with the same layout.
            Bitmap bmp = new Bitmap(source.PixelWidth, source.PixelHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            BitmapData data = bmp.LockBits(new Rectangle(System.Drawing.Point.Empty, bmp.Size), ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // Int32Rect.Empty copies the whole source.
            source.CopyPixels(System.Windows.Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            // The bits must be unlocked before the bitmap is drawn.
            bmp.UnlockBits(data);
            return bmp;
        }

        /// <summary>
        /// Draws the barcode annotation with barcode support.
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <param name="annotation">The annotation.</param>
        /// <param name="x">The x point to start the annotation.</param>
        /// <param name="y">The y point to start the annotation.</param>
        private void DrawBarcodeAnnotation(PrintPageEventArgs e, string annotation, int x, int y)
        {
            // Handle barcode annotation format
            List<BarcodeStampBlock> stampBlocks = JsonConvert.DeserializeObject<List<BarcodeStampBlock>>(annotation);

            // Keeps typographic layout without padding, but swaps in the default format flags.
            StringFormat bFormat = StringFormat.GenericTypographic;
            bFormat.FormatFlags = StringFormat.GenericDefault.FormatFlags;

            // yLocation runs down the page. Each helper returns the y just below what it drew.
            float yLocation = y;

            foreach (BarcodeStampBlock block in stampBlocks)
            {
                System.Drawing.Brush brush = System.Drawing.Brushes.Black;
                
                // Blank blocks are skipped completely, including their MarginTop.
                if ((block.Text ?? "").Trim() == "")
                {
                    continue;
                }
                // MarginLeft is relative to x for each block, while MarginTop adds to the running
                // y.
                int xLocation = x + block.MarginLeft;
                yLocation += block.MarginTop;
                
                using (Font font = new Font(block.FontName, block.FontSize, block.FontStyle))
                {
                    // Barcode blocks advance by LineHeight. A LineHeight of 0 advances by the
                    // measured height. Any other value lays out each line on its own.
                    if (block.Barcode)
                    {
                        yLocation = DrawBarcodeAnnotationBarcode(e, xLocation, bFormat, yLocation, brush, block, font);
                    }
                    //Non-barcode text
                    else if (block.LineHeight == 0)
                    {
                        yLocation = DrawBarcodeAnnotationNonBarcode(e, xLocation, bFormat, yLocation, brush, block.Text, font);
                    }
                    //Block of lines with a height
                    else
                    {
                        yLocation = DrawBarcodeAnnotationBlockLines(e, yLocation, bFormat, brush, block, xLocation, font);
                    }
                }
            }
        }

        private float DrawBarcodeAnnotationBarcode(PrintPageEventArgs e, int x, StringFormat bFormat, float yLocation, System.Drawing.Brush brush, BarcodeStampBlock block, Font font)
        {
            // The width is measured, but the height is forced to LineHeight. A size-36 barcode
            // with LineHeight 10 therefore moves y down by only 10.
            SizeF size = e.Graphics.MeasureString(block.Text, font);
            e.Graphics.DrawString(block.Text, font, brush, new RectangleF(x, yLocation, size.Width, block.LineHeight), bFormat);
            yLocation += block.LineHeight;
            
            return yLocation;
        }

        private float DrawBarcodeAnnotationBlockLines(PrintPageEventArgs e, float yLocation, StringFormat bFormat, System.Drawing.Brush brush, BarcodeStampBlock block, int xLocation, Font font)
        {
            // spacingFont sizes LineHeight as points and only sets the spacing. The lines themselves are
            // drawn in the block's font.
            using (Font spacingFont = new Font(font.FontFamily, block.LineHeight, font.Style))
            {
                // RemoveEmptyEntries means blank lines take no space.
                foreach (string line in block.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    SizeF size = e.Graphics.MeasureString(line, font);
                    // 80% of the height difference goes above each line, and the full spacingFont height
                    // goes after it. For example, heights 6 and 15 give y + 7.2, then + 15.
                    int extra = spacingFont.Height - font.Height;
                    yLocation += extra * 0.8f;
                    e.Graphics.DrawString(line, font, brush, new RectangleF(xLocation, yLocation, size.Width, spacingFont.Height), bFormat);
                    yLocation += spacingFont.Height;
                }
            }
        
            return yLocation;
        }
        private float DrawBarcodeAnnotationNonBarcode(PrintPageEventArgs e, int x, StringFormat bFormat, float yLocation, System.Drawing.Brush brush, string text, Font font)
        {
            // Drawn at a point with no layout box, then y advances by the measured height.
            SizeF size = e.Graphics.MeasureString(text, font);
            e.Graphics.DrawString(text, font, brush, new PointF(x, yLocation), bFormat);
            yLocation += size.Height;

            return yLocation;
        }

        /// <summary>
        /// DrawAnnotation handles the drawing of the field awards on job comp output when annotation has no barcode.
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <param name="myfont">The annotation font.</param>
        /// <param name="annotation">The annotation text.</param>
        /// <param name="strFormat">The annotation direction.</param>
        /// <param name="x">The x point to start the annotation.</param>
        /// <param name="y">The y point to start the annotation.</param>
        private void DrawAnnotation(PrintPageEventArgs e, Font myfont, string annotation, StringFormat strFormat, int x, int y)
        {
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            // A point origin with NoWrap keeps each AnnotationText entry on a single line.
            e.Graphics.DrawString(annotation, myfont, Annotation.GetBrush(this.AnnotationTextColor), new PointF(x, y), strFormat);
        }

        /// <summary>
        /// Gets the size (used to determine the side to print stuff on when annotating a submission output).
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <param name="myfont">The annotation font.</param>
        /// <param name="annotation">The annotation text.</param>
        /// <param name="strFormat">The annotation direction.</param>
        /// <returns></returns>
        private SizeF GetSize(PrintPageEventArgs e, Font myfont, string annotation, StringFormat strFormat)
        {
            // The width limit is the shorter side of the clip, so the block fits in either
            // orientation. For example, 850 × 1100 gives 850.
            return e.Graphics.MeasureString(annotation, myfont, Convert.ToInt32(Math.Round((Math.Min(e.Graphics.VisibleClipBounds.Size.Width, e.Graphics.VisibleClipBounds.Size.Height)), 0, MidpointRounding.AwayFromZero)), strFormat);
        }

        /// <summary>
        /// Gets the size (used to determine the side to print stuff on when annotating a submission output) when Html.
        /// </summary>
        /// <param name="e">The System.Drawing.Printing.PrintPageEventArgs.</param>
        /// <param name="size">The size of the Html string.</param>
        /// <returns>WPF Bitmap Frame of HTML</returns>
        private BitmapFrame GetSizeHtml(PrintPageEventArgs e, out SizeF size)
        {
            BitmapFrame bitmapImage = GetHtmlImage(e);
            System.Windows.Media.Imaging.BitmapFrame originalImage = bitmapImage;
            // Width and Height are cut to whole units. PageSideToXAndY and AddImageFile later
            // divide them by dpi/96.
            size = new Size((int)originalImage.Width, (int)originalImage.Height);
            return bitmapImage;
        }

        /// <summary>
        /// Prints to printer, the item.
        /// </summary>
        public void PrintToPrinter()
        {
            // Printing raises PrintPage, which is handled by the PrintLabelPage handler attached
            // in PrintDoc.
            PrintDoc.Print();
        }

        /// <summary>
        /// Sets up what we need to send to the printing.
        /// </summary>
        /// <param name="annotationSettings">The annotation settings.</param>
        public void SetParameters(SortedList<string, string> annotationSettings)
        {
            // A null list leaves every setting as it was.
            if (annotationSettings != null)
            {
                // Entries are applied in the list's sorted key order. With a shared prefix,
                // AnnotationTextDirection is read before PageSideToApplyAnnotation.
                foreach (KeyValuePair<string, string> item in annotationSettings)
                {
                    // Everything up to the first underscore is dropped, so "Stamp1_FontSize"
                    // becomes "FontSize". A key with no underscore is kept whole. Keys that match
                    // no case are ignored.
                    string key = item.Key.Substring(item.Key.IndexOf("_") + 1);
                    switch (key)
                    {
                        case "XLoc":
                            // int.Parse throws on text that is not a number. HOROFF, by contrast,
                            // falls back to 0.
                            this.XLoc = int.Parse(item.Value);
                            break;
                        case "YLoc":
                            this.YLoc = int.Parse(item.Value);
                            break;
                        case "Text":
                            string enteredText = item.Value;
                            this.Text = enteredText;
                            // This splits on each "|" character, not on the pair, and drops empty
                            // pieces. "a||b" and "a|b" both give two lines.
                            var lines = enteredText.Split("||".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            this.AnnotationText = lines.ToList();
                            break;
                        case "FontSize":
                            this.AnnotationFontSize = int.Parse(item.Value);
                            break;
                        case "FontName":
                            this.AnnotationFontName = item.Value;
                            break;
                        case "TextColor":
                            this.AnnotationTextColor = item.Value;
                            break;
                        case "AddWhiteSpace":
                            // bool.Parse accepts "true" or "false" in any case and throws on
                            // anything else.
                            this.AddWhiteSpace = bool.Parse(item.Value);
                            break;
                        case "PreserveOriginalImageDimensions":
                            this.PreserveOriginalImageDimensions = bool.Parse(item.Value);
                            break;
                        case "PageSideToApplyAnnotation":
                            Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation.PageSide pageSide;
                            // This overload is case-sensitive. It also accepts numeric strings,
                            // including values no member defines.
                            if (!Enum.TryParse(item.Value, out pageSide))
                            {
                                this.PageSideToApplyAnnotation = ImageManipulation.PageSide.TOP; // if there was an issue parsing we will attempt to use the annotation as whitespace along the top of the page.
                            }
                            else
                            {
                                this.PageSideToApplyAnnotation = pageSide;
                            }
                            break;
                        case "AnnotationTextDirection":
                            TextDirection direction;
                            // The fallback uses whatever PageSideToApplyAnnotation holds at this
                            // point, which may be its earlier value.
                            if (!Enum.TryParse(item.Value, out direction))
                            {
                                // the TOP is parallel to the top of the page and the pagetype BOTTOM is ALSO parallel to the top of the page, so the BOTTOM would be top to bottom and the other is left to right.
                                if (PageSideToApplyAnnotation == PageSide.TOP || PageSideToApplyAnnotation == PageSide.BOTTOM)
                                    this.AnnotationTextDirection = TextDirection.LEFT_TO_RIGHT; 
                                else
                                    this.AnnotationTextDirection = TextDirection.TOP_TO_BOTTOM;
                            }
                            else
                            {
                                this.AnnotationTextDirection = direction;
                            }
                            break;
                        case "IsHtml":
                            {
                                bool isHtml = false;
                                // Text that cannot be parsed leaves the flag false.
                                bool.TryParse(item.Value, out isHtml);
                                this.IsHtml = isHtml;
                                break;
                            }
                        case "IsBarcode":
                            {
                                bool isBarcode = false;
                                bool.TryParse(item.Value, out isBarcode);
                                this.IsBarcode = isBarcode;
                                break;
                            }
                        case "ImageFile":
                            this.ImageFile = item.Value;
                            break;
                        case "HOROFF":
                            int horoff = 0;
                            // Text that cannot be parsed gives 0.
                            int.TryParse(item.Value.ToString(), out horoff);
                            this.HOROFF = horoff;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:Landmark.Infrastructure.CrossCutting.Utility.Printing.PrintItem" /> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            if (PrintDoc != null)
                PrintDoc.Dispose();
        }

    }
}
