/*
 * Holds the file, name, party and system enums inside one static class, so callers qualify them,
 * as in BelmeTroEnums.eFileType.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    public static class BelmeTroEnums
    {
        /// <summary>
        /// PDF is zero, so an unset file type reads as PDF.
        /// </summary>
        public enum eFileType
        {
            PDF,
            Word,
            Bitmap,
            Tiff,
            Html
        }
        public enum eNameType
        {
            /// <summary>
            /// Grantor is zero and Grantee one.
            /// </summary>
            Grantor,
            Grantee
        }
        public enum ePartyType
        {
            PreparedBy,
            ReturnTo
        }
        /// <summary>
        /// FENRIZA is zero, so an unset system value reads as FENRIZA.
        /// </summary>
        public enum eSystem
        {
            FENRIZA,
            OnCore,
            Manatron,
            Acclaim,
            NewVision
        }
    }
}
