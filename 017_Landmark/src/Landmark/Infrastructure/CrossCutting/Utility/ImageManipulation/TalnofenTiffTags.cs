/*
 * Bundles four TIFF tags of type Ascii, built from the constructor's four strings, so a caller
 * gets each tag's ID, type and value together. Each property has a public setter, so a tag object
 * can be swapped after construction.
 */
namespace Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation
{
    public class TalnofenTiffTags
    {
        public TalnofenTiffTags(string documentName, string artist, string previousPage, string nextPage)
        {
            // 269 and 315 are the TIFF tag numbers for DocumentName and Artist; a null argument is
            // stored in Data unchanged.
            DocumentName = new CustomTiffTag();
            DocumentName.TagID = 269;
            DocumentName.DataType = CustomTiffTagDataType.Ascii;
            DocumentName.Data = documentName;

            Artist = new CustomTiffTag();
            Artist.TagID = 315;
            Artist.DataType = CustomTiffTagDataType.Ascii;
            Artist.Data = artist;

            // The two page tags reuse the Ascii pattern with IDs 37572 and 37574.
            PreviousPage = new CustomTiffTag();
            PreviousPage.TagID = 37572;
            PreviousPage.DataType = CustomTiffTagDataType.Ascii;
            PreviousPage.Data = previousPage;

            NextPage = new CustomTiffTag();
            NextPage.TagID = 37574;
            NextPage.DataType = CustomTiffTagDataType.Ascii;
            NextPage.Data = nextPage;
        }
        public CustomTiffTag DocumentName { get; set; }
        public CustomTiffTag Artist { get; set; }
        public CustomTiffTag PreviousPage { get; set; }
        public CustomTiffTag NextPage { get; set; }        
    }
}
