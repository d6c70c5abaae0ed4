/*
 * Packaged output: the per-document file lists plus a single Package string.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BatchPackage
    {
        public List<PackageDocument> Documents { get; set; }
        public string Package { get; set; }
    }
}
