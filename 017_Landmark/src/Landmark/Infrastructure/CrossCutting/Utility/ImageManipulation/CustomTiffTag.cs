/*
 * Holds one TIFF tag as a numeric ID, a payload object and its declared data type.
 */
namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    public class CustomTiffTag
    {
        public int TagID { get; set; }
        public object Data { get; set; }
        public CustomTiffTagDataType DataType { get; set; }
    }
}
