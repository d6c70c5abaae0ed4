/*
 * Holds one DICOM dictionary entry, a tag number and name exposed as read-write properties plus a
 * public value representation and maximum multiplicity, all filled by the constructor.
 */
using ImageGear.Formats.DICOM;

namespace ImageGear.Core
{
    public class ImGearDICOMMetadataDictRecord : IImGearMetadataDictRecord
    {
        private int tag;
        private string name;
        public ImGearDICOMValueRepresentations ValueRepresentation;
        /// <summary>
        /// Stored exactly as passed in, with no range check, so zero or negative values are kept
        /// unchanged.
        /// </summary>
        public int MaxMultiplicity;

        public ImGearDICOMMetadataDictRecord(int tag, string name, ImGearDICOMValueRepresentations valueRepresentation,
            int maxValueMultiplicity)
        {
            this.tag = tag;
            this.name = name;
            this.ValueRepresentation = valueRepresentation;
            MaxMultiplicity = maxValueMultiplicity;
        }

        public int Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

    }

}
