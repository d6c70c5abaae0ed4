/*
 * Document security levels: the first seven are numbered 0 to 6, then Generic 7 through Unvoided
 * 13.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocumentSecurity
    {

        NORMAL,

        CONFIDENTIAL,
        
        EXPUNGED,
        
        SEALED_DATA,
        
        SEALED_DATA_AND_IMAGES,

        VOID,

        HIDE_NAMES_AND_IMAGES,
        // names the application services use
        Generic,
        Deleted,
        None,
        Clerk,
        AdministrativelyConfidential,
        VerifyFirstRecord,
        Unvoided,
        Normal = NORMAL,
        Confidential = CONFIDENTIAL,
        Expunged = EXPUNGED,
        Voided = VOID,
        SecurityStampImage = HIDE_NAMES_AND_IMAGES,
        Sealed = SEALED_DATA,
        // levels the desk client's search detail screen names
        CourtOrder = Unvoided + 1,
        SealedCourtOrder,
        SealedPartial,
        Tax,
        Vital,
        PermanentlyDeleted,
    }
}
