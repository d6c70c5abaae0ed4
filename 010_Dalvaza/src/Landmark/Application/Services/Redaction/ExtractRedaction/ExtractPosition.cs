/*
 * Holds a list of page numbers and a list of spatial lines, where each line pairs a zone object
 * with a bounds object.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractPosition
    {
        public List<int> pages { get; set; }
        public List<ExtractSpatialLine> lineInfo { get; set; }
    }

    public class ExtractSpatialLine
    {
        public ExtractSpatialLineZone spatialLineZone { get; set; }
        public ExtractSpatialLineBounds spatialLineBounds { get; set; }
    }
}
