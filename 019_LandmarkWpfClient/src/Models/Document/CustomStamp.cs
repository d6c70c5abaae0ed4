/*
 * Describes a selectable stamp and produces its image through the supplied SetImage factory,
 * optionally after asking the user for a size percentage that is written into the linked
 * Endorsement's ImageFile. CustomStampImage carries image bytes with size and position, and
 * CustomStampResult pairs image bytes with a blank-page flag.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client.Models.Image;
using Landmark.Wpf.Client.ViewModel;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Landmark.Wpf.Client.Models.Document
{
    public class CustomStamp
    {
        public Func<CustomStampImage> SetImage { get; set; }
        public bool CustomWidth { get; set; }

        private CustomStampImage _imageStamp;

        public CustomStampImage GetImage()
        {
            if (CustomWidth && Endorsement != null && Endorsement.IsHtml.GetValueOrDefault())
            {
                // Answers outside 1–100 fall back to 100, so 0 or 150 both give full size.
                var val = Main.InputBoxAsInt("Stamp Size", "Enter size percentage 1-100:", "");
                if (val < 1 || val > 100)
                    val = 100;
                _imageStamp = null;
                // The original ImageFile is saved only once, so repeated prompts don't overwrite
                // the backup with an earlier percentage; the else branch restores it.
                if (!Endorsement.ImageFileBackupSet)
                {
                    Endorsement.ImageFileBackupSet = true;
                    Endorsement.ImageFileBackup = Endorsement.ImageFile;
                }

                Endorsement.ImageFile = val.ToString();
            }
            else
            {
                _imageStamp = null;
                if (Endorsement != null && Endorsement.ImageFileBackupSet)
                    Endorsement.ImageFile = Endorsement.ImageFileBackup;
            }
            // Both branches clear the cached image, so SetImage, which must be assigned, runs on
            // every call.
            if (_imageStamp == null)
                _imageStamp = SetImage();

            return _imageStamp;
        }
        public Endorsement Endorsement { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public SortedList<string, string> AnnotationSettings { get; set; }
    }

    public class CustomStampResult
    {
        public byte[] Image { get; set; }
        public bool AddBlankPage { get; set; }
    }

    public class CustomStampImage
    {
        public byte[] Image { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }
}
