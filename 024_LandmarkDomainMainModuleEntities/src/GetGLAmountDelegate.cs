/*
 * Signature for a function that computes a decimal amount from one fee disbursement.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public delegate decimal GetGLAmountDelegate(DocumentFeeDisbursement fd);
}
