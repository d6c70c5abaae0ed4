/*
 * NONE or RemoveTextToLeft; NONE is zero, so unset fields read NONE.
 */
namespace Landmark.Domain.MainModule.Entities.Business
{
    public enum EmptyLegalRule
    {
        NONE,
        RemoveTextToLeft
    }
}
