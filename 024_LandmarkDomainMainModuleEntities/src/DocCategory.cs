/*
 * Document categories numbered from 0 in declaration order, Recordable 0 to Vital 17; Legal reuses
 * LegalField's value 6, so both names parse alike.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocCategory
    {

        Recordable,

        Misc,

        Payment,

        SearchDocument,

        Marriage,

        Project,

        LegalField,
        
        TransferBond,
        
        CondoDeposit,
        Declaration,
        DocumentType,
        Error,
        Film,
        Image,
        NEW_RECORDING,
        Subsequent,
        System,
        Vital,
        Legal = LegalField,
    }
}
