/*
 * Eighteen fee program controls with implicit values 0 to 17 in declaration order, so inserting a
 * member renumbers every later one.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum FeeProgramControl
    {

        DOCSTAMPSDEED,

        DOCSTAMPSMTG,

        DORADMIN,

        INTANGIBLETAX,

        RECORDING,

        TAX,

        CHECKREFUNDWRITINGFEE,

        OVERPAYMENTFEE,

        CASHREFUNDFEE,

        CHECKREFUNDFEE,
        
        MORTGAGEPENALTY,

        MORTGAGEPENALTYINTEREST,

        INDEX,

        ESCROWDEPOSITREFUNDFEE,
        
        LCHIP,
        
        TRANSFERTAX,

        TRANSFERPENALTY,

        TRANSFERINTEREST,
        
    }
}
