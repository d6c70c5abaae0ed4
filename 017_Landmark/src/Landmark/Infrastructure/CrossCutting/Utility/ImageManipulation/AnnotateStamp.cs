/*
 * Applies, removes and previews annotation stamps on image bytes, passing the image work to
 * Annotation, which is built from the image and settings and disposed after each call. The preview
 * path reads settings["Text"]. Base64 that loads as a picture is re-encoded in its own format. Any
 * other text is rendered by Annotation and saved as PNG. Both preview paths return the bytes and
 * pixel size in a StampImage, and ModifyTags hands back the input array as it is.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using BitMiracle.LibTiff.Classic;
using System.Security.Cryptography;

namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    public class AnnotateStamp : IStampText
    {
        public byte[] Stamp(byte[] image, SortedList<string, string> settings)
        {
            byte[] res = null;
            // The result is copied out to res so it can be returned after the using block has
            // disposed the annotation.
            using (var annotation = new Annotation(image, settings))
                res = annotation.ApplyAnnotation(1);
            return res;
        }

        public byte[] RemoveStamp(byte[] image, SortedList<string, string> settings)
        {
            byte[] res = null;
            using (var annotation = new Annotation(image, settings))
                res = annotation.RemoveAnnotation();
            return res;
        }

        public static bool IsBase64(string base64String)
        {
            // Convert.FromBase64String skips whitespace, so these checks reject strings that would
            // decode anyway. "QUJD\nRA==" is one such string, and "abc" fails on length 3 before
            // any decode.
            if (base64String == null || base64String.Length == 0 || base64String.Length % 4 != 0
                || base64String.Contains(" ") || base64String.Contains("\t") || base64String.Contains("\r") || base64String.Contains("\n"))
                return false;
            try
            {
                // A decode exception of any kind falls through to the catch and returns false.
                Convert.FromBase64String(base64String);
                return true;
            }
            catch
            {
            }
            return false;
        }

        public static byte[] ConvertBitMapToByteArray(Bitmap bitmap)
        {
            byte[] result = null;

            if (bitmap != null)
            {
                using (var ms = new MemoryStream())
                {
                    // RawFormat keeps the format the bitmap was loaded from. A null bitmap skips
                    // this and yields null.
                    bitmap.Save(ms, bitmap.RawFormat);
                    result = ms.ToArray();
                }
            }

            return result;
        }

        public static StampImage GetStampImage(byte[] image, SortedList<string, string> settings)
        {
            StampImage stampImage = null;
            // A missing "Text" key makes the SortedList indexer throw KeyNotFoundException.
            string text = settings["Text"];
            // A string that decodes as base64 is treated as an embedded picture; any other text is
            // rendered as a text stamp, as is base64 text whose bytes do not form a picture.
            if (!IsBase64(text))
            {
                stampImage = GetStampImageFromSimpleText(image, settings);
            }
            else
            {
                try
                {
                    stampImage = GetStampImageFromBase64String(image, settings);
                }
                catch (ArgumentException)
                {
                    stampImage = GetStampImageFromSimpleText(image, settings);
                }
            }
            return stampImage;
        }
        public static StampImage GetStampImageFromSimpleText(byte[] image, SortedList<string, string> settings)
        {
            using (var annotation = new Annotation(image, settings))
            {
                using (var img = annotation.GetStampImage(false))
                {
                    using (var ms = new MemoryStream())
                    {
                        // The image is saved and measured inside the using blocks, before img and
                        // the annotation are disposed.
                        img.Save(ms, ImageFormat.Png);
                        return new StampImage()
                        {
                            Image = ms.ToArray(),
                            Width = img.Width,
                            Height = img.Height
                        };
                    }
                }
            }
        }
        public static StampImage GetStampImageFromBase64String(byte[] image, SortedList<string, string> settings)
        {
            string base64String = settings["Text"];
            byte[] result = null;
            Bitmap bitmap = null;
            using (var ms = new MemoryStream(Convert.FromBase64String(base64String)))
            {
                bitmap = new Bitmap(ms);                
                // The bytes are re-encoded in the decoded picture's own format, so Image is PNG
                // only if the source was.
                result = ConvertBitMapToByteArray(bitmap);                
            }
            return new StampImage()
            {
                Image = result,
                Width = bitmap.Width,
                Height = bitmap.Height
            };
        }
        public byte[] ModifyTags(byte[] image, SortedList<string, string> settings, TalnofenTiffTags tags)
        {
            return image;
        }
    }
    /// <summary>
    /// Holds encoded stamp bytes together with their pixel width and height.
    /// </summary>
    public class StampImage
    {
        public byte[] Image { get; set; }

        public int Width { get; set; }

        public int Height { get; set; }
    }
}
