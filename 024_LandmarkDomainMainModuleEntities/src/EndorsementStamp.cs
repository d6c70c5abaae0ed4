/*
 * Converts a stored Endorsement's nullable settings into a fully populated EndorsementStamp with
 * defaults, then flattens that stamp into a sorted string-to-string settings list for the
 * annotation engine. GetStamp is the factory that fills the stamp, and CreateStampSettings is
 * called on its result. The caller can pass floating values to CreateStampSettings that override
 * position, size, white space and page side. Every value in the list is a string, so numbers and
 * booleans go through ToString and the save format is written as its integer value.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Data stamp
    /// </summary>
    public class EndorsementStamp
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int XLoc { get; set; }
        public int YLoc { get; set; }
        public string AnnotationText { get; set; }
        public int FontSize { get; set; }
        public string FontName { get; set; }
        public string TextColor { get; set; }
        public string AnnotationTextDirection { get; set; }
        public bool AddWhiteSpace { get; set; }
        public bool PreserveOriginalImageDimensions { get; set; }
        public string PageSideToApplyAnnotation { get; set; }
        public decimal AnnotationImageHeight { get; set; }
        public string AnnotationImagePosition { get; set; }
        public string ImageFile { get; set; }
        public int HorzTextOffset { get; set; }
        public bool IsHtml { get; set; }
        public int HTMLWidth { get; set; }
        public bool IsBarcode { get; set; }

        /// <summary>
        /// Stays null when the Endorsement's printer type text does not parse as a PrinterTypes
        /// name or number.
        /// </summary>
        public PrinterTypes? PrinterType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Only GetStamp sets this, from its optional argument; CreateStampSettings does not write
        /// it to the settings list.
        /// </summary>
        public bool CopyLabelFound { get; set; }

        /// <summary>
        /// Temporary store of endorsement settings, created to take clone info annotations and dynamic substitution
        /// And to translate annotation to strong type and translate into array that can be read by engine
        /// </summary>
        /// <param name="end"></param>
        /// <returns></returns>
        public static EndorsementStamp GetStamp(Endorsement end, string text, bool copyLabelFound = false)
        {
            // The annotation text comes from the caller rather than from the endorsement, so
            // already substituted text can be stamped.
            EndorsementStamp stamp = new EndorsementStamp();
            stamp.AnnotationText = text;
            stamp.XLoc = end.XLoc ?? 0;
            stamp.YLoc = end.YLoc ?? 0;
            // An unset font size falls back to 10, and unset positions and horizontal offset fall
            // back to 0.
            stamp.FontSize = end.FontSize ?? 10;
            stamp.Description = end.Description;
            stamp.CopyLabelFound = copyLabelFound;
            PrinterTypes outType;
            // Enum.TryParse returns false on null or unknown text, leaving PrinterType null
            // instead of throwing.
            if (Enum.TryParse(end.PrinterType, out outType))
            {
                stamp.PrinterType = outType;
            }
            stamp.ImageFile = end.ImageFile;
            stamp.HorzTextOffset = end.HorzTextOffset ?? 0;

            // Null and empty strings both take the default here; a whitespace-only value is kept
            // as given.
            if (end.FontName != null && end.FontName.Length > 0)
                stamp.FontName = end.FontName;
            else
                stamp.FontName = "Times New Roman";

            if (end.TextColor != null && end.TextColor.Length > 0)
                stamp.TextColor = end.TextColor;
            else
                stamp.TextColor = "Black";

            if (end.AnnotationTextDirection != null && end.AnnotationTextDirection.Length > 0)
                stamp.AnnotationTextDirection = end.AnnotationTextDirection;
            else
                stamp.AnnotationTextDirection = "LEFT_TO_RIGHT";

            if (end.TextColor != null && end.TextColor.Length > 0)
                stamp.TextColor = end.TextColor;
            else
                stamp.TextColor = "Black";

            // Unset AddWhiteSpace and PreserveOriginalImageDimensions default to true, while unset
            // IsHtml and IsBarcode default to false.
            stamp.AddWhiteSpace = end.AddWhiteSpace ?? true;
            stamp.IsHtml = end.IsHtml ?? false;
            stamp.IsBarcode = end.IsBarcode ?? false;
            stamp.PreserveOriginalImageDimensions = end.PreserveOriginalImageDimensions ?? true;

            // With no page side given, the annotation goes on TOP.
            if (end.PageSideToApplyAnnotation != null && end.PageSideToApplyAnnotation.Length > 0)
                stamp.PageSideToApplyAnnotation = end.PageSideToApplyAnnotation;
            else
                stamp.PageSideToApplyAnnotation = "TOP";

            return stamp;
        }

        /// <summary>
        /// Creates engine endorsement settings from available settings (engine needs a type, we're not using outside of printing)
        /// </summary>
        /// <param name="saveFormat"></param>
        /// <param name="retriever"></param>
        /// <returns></returns>
        public System.Collections.Generic.SortedList<string, string> CreateStampSettings(SaveFormat saveFormat, Setting.Retriever retriever, 
                                                                                bool useFloatingProps = false, int floatX = 0, int floatY = 0, 
                                                                                int floatHeight = 0, int floatWidth = 0, 
                                                                                int orientation = 1,
                                                                                bool skipResetWhiteSpace = false, bool rotateForOrientation = false)
        {
            // Keyed by setting name. SortedList.Add throws on a repeated key, so each branch below
            // adds every key at most once.
            System.Collections.Generic.SortedList<string, string> stamp = new System.Collections.Generic.SortedList<string, string>();

            stamp.Add("Text", AnnotationText);
            // In floating mode the caller's coordinates replace the stamp's own. Orientation and
            // RotateForOrientation appear in the list only in this mode.
            if (useFloatingProps)
            {
                stamp.Add("XLoc", floatX.ToString());
                stamp.Add("YLoc", floatY.ToString());
                stamp.Add("Orientation", orientation.ToString());
                stamp.Add("RotateForOrientation", rotateForOrientation.ToString());
            }
            else
            {
                stamp.Add("XLoc", XLoc.ToString());
                stamp.Add("YLoc", YLoc.ToString());
            }
            stamp.Add("FontSize", FontSize.ToString());
            stamp.Add("FontName", FontName);
            stamp.Add("TextColor", TextColor);

            // skipResetWhiteSpace takes precedence over floating mode. For example,
            // useFloatingProps true with skipResetWhiteSpace false writes "False", both true
            // writes "True", and both false writes the stamp's own AddWhiteSpace value.
            if (skipResetWhiteSpace)
            {
                stamp.Add("AddWhiteSpace", true.ToString());
            }
            else if (useFloatingProps)
            {
                stamp.Add("AddWhiteSpace", false.ToString());
            }
            else
            {
                stamp.Add("AddWhiteSpace", AddWhiteSpace.ToString());
            }
            
            stamp.Add("PreserveOriginalImageDimensions", PreserveOriginalImageDimensions.ToString());

            // Floating mode always writes TOP, ignoring the stamp's PageSideToApplyAnnotation.
            if (useFloatingProps)
            {
                stamp.Add("PageSideToApplyAnnotation", "TOP");
            }
            else
            {
                stamp.Add("PageSideToApplyAnnotation", PageSideToApplyAnnotation);
            }
            
            stamp.Add("AnnotationTextDirection", AnnotationTextDirection);
            // The enum is cast to int first, so a SaveFormat member with value 2 is stored as "2",
            // not as its name.
            stamp.Add("SaveFormat", ((int) saveFormat).ToString());
            stamp.Add("IsHtml", IsHtml.ToString());
            stamp.Add("IsBarcode", IsBarcode.ToString());
            // The cutoff threshold comes from the retriever rather than the stamp, so retriever
            // must not be null.
            stamp.Add("CutoffImageThreshold", retriever.CutoffImageThreshold.ToString());
            stamp.Add("ImageFile", ImageFile);
            stamp.Add("HOROFF", HorzTextOffset.ToString());
            
            int width = 0;
            Int32.TryParse(ImageFile, out width);
            // Only floating mode writes HTMLHeight, and both size keys then come from the
            // arguments. Otherwise the list holds HTMLWidth alone, taken from width, which stays 0
            // unless ImageFile parses as an integer.
            if (useFloatingProps)
            {
                stamp.Add("HTMLWidth", floatWidth.ToString());
                stamp.Add("HTMLHeight", floatHeight.ToString());
            }
            else
            {
                stamp.Add("HTMLWidth", width.ToString());
            }
            // Records which of the two branches above produced the list.
            stamp.Add("UseFloatingProps", useFloatingProps.ToString());
            
            return stamp;
        }
    }
}
