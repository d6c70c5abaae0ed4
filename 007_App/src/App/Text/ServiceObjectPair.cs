using ImageGear.Formats.DICOM;

namespace App.Text
{
    /// <summary>
    /// Struct that holds the data for each known SOP pair. Includes ID and Name
    /// </summary>
    internal struct ServiceObjectPair
    {
        public ImGearDICOMServiceObjectPairs SOP;
        public string ID;
        public string Name;

        /// <summary>
        /// Stores the pair, its identifier and its name without checking them. Null strings are
        /// accepted.
        /// </summary>
        public ServiceObjectPair(ImGearDICOMServiceObjectPairs sop, string id, string name)
        {
            SOP = sop;
            ID = id;
            Name = name;
        }
    }
}
