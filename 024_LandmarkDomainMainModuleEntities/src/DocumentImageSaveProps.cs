/*
 * Holds the options that decide where and how document images are saved. It is built either from
 * explicit values or by scanning a list of key/value setting records. Path getters add a trailing
 * backslash to the stored share and path, and the layout checks read the file-structure name.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocumentImageSaveProps
    {
        public DocumentImageSaveProps()
        {
        }

        public DocumentImageSaveProps(bool storeDocumentImagesInBlob, string documentImageShare, string documentImagesPath, bool orderPosted, string documentImagesFileStructure, bool preserveBackPostOrigImagePath)
        {
            this.StoreDocumentImagesInBlob = storeDocumentImagesInBlob;
            this.DocumentImagesShare = documentImageShare;
            this.DocumentImagesPath = documentImagesPath;
            this.OrderPosted = orderPosted;
            this.DocumentImagesFileStructure = documentImagesFileStructure;
            this.PreserveBackPostOrigImagePath = preserveBackPostOrigImagePath;
        }

        /// <summary>
        /// Keys are trimmed and lowercased before matching, so " DocumentImagesPath " still
        /// matches. Unknown keys are ignored, and a repeated string key overwrites the earlier
        /// value. OrderPosted and AltFileExtension are never set here, so they stay false and null.
        /// A null list throws when the foreach starts.
        /// </summary>
        public DocumentImageSaveProps(List<Setting> settings)
        {
            foreach (var setting in settings)
            {
                // A null key becomes an empty string, which matches no case and is skipped.
                var key = (setting.SettingKey ?? "").Trim().ToLower();

                switch (key)
                {
                    case "documentimagesshare":
                        this.DocumentImagesShare = setting.SettingValue;
                        break;
                    case "documentimagespath":
                        this.DocumentImagesPath = setting.SettingValue;
                        break;
                    case "documentimagesfilestructure":
                        this.DocumentImagesFileStructure = setting.SettingValue;
                        break;
                    case "storedocumentimagesinblob":
                        // Only "true", "1" or "-1", in any case and with any surrounding spaces,
                        // set the flag. Any other value, such as "false" or "yes", leaves it
                        // unchanged, so it stays false unless an earlier entry already set it.
                        switch ((setting.SettingValue ?? "").Trim().ToLower())
                        {
                            case "true":
                                this.StoreDocumentImagesInBlob = true;
                                break;
                            case "1":
                                this.StoreDocumentImagesInBlob = true;
                                break;
                            case "-1":
                                this.StoreDocumentImagesInBlob = true;
                                break;
                        }
                        break;
                    case "preservebackpostorigimagepath":
                        // Uses the same true/1/-1 rule as the blob flag, so this flag can also
                        // only be turned on here.
                        switch ((setting.SettingValue ?? "").Trim().ToLower())
                        {
                            case "true":
                                this.PreserveBackPostOrigImagePath = true;
                                break;
                            case "1":
                                this.PreserveBackPostOrigImagePath = true;
                                break;
                            case "-1":
                                this.PreserveBackPostOrigImagePath = true;
                                break;
                        }
                        break;
                }
            }
        }

        public bool StoreDocumentImagesInBlob { get; set; }
        public string DocumentImagesShare { get; set; }

        /// <summary>
        /// The stored value is trimmed and given a trailing backslash, so a name can be appended
        /// directly. For example, "C:\Images " becomes "C:\Images\", and a null share yields a lone
        /// "\".
        /// </summary>
        public string GetDocumentImagesShare()
        {
            var output = (DocumentImagesShare ?? "").Trim();

            if (!output.EndsWith(@"\"))
            {
                output += @"\";
            }

            return output;
        }
        public string DocumentImagesPath { get; set; }

        /// <summary>
        /// Normalizes the path the same way as the share. A value already ending in "\" is returned
        /// trimmed but otherwise unchanged.
        /// </summary>
        public string GetDocumentImagesPath()
        {
            var output = (DocumentImagesPath ?? "").Trim();

            if (!output.EndsWith(@"\"))
            {
                output += @"\";
            }

            return output;
        }

        public bool OrderPosted { get; set; }

        public string DocumentImagesFileStructure { get; set; }

        /// <summary>
        /// The comparison is trimmed and case-insensitive, so "BookPage " returns true and null
        /// returns false. This check and UseCFNLayout can never both be true.
        /// </summary>
        public bool UseBookPageLayout()
        {
            return (DocumentImagesFileStructure ?? "").Trim().ToLower() == "bookpage";
        }

        public bool UseCFNLayout()
        {
            return (DocumentImagesFileStructure ?? "").Trim().ToLower() == "cfn";
        }

        public bool PreserveBackPostOrigImagePath { get; set; }

        public string AltFileExtension { get; set; }
    }
}
