/*
 * Lists the files packaged for each document, typing each file name as original, redacted, their
 * PDF forms, or OCR.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class PackageDocument: BaseDocument
    {
        public List<PackageDocumentFile> Files { get; set; }
    }

    internal class PackageDocumentFile
    {
        public string Name { get; set; }
        public PackageFileType Type { get; set; }
    }

    /// <summary>
    /// Original is 0, so an unset Type reads as Original.
    /// </summary>
    internal enum PackageFileType
    {
        Original,
        OriginalPdf,
        Redacted,
        RedactedPdf,
        OCR
    }
}
