/*
 * Explicit values 0, 2 and 4; None follows SEALED implicitly and so takes 5, while the mixed-case
 * names reuse the explicit values.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocumentImageSecurity
    {
        NORMAL = 0,
        EXPUNGED = 2,
        SEALED = 4,
        // names the application services use
        None,
        Normal = NORMAL,
        Expunged = EXPUNGED,
        Sealed = SEALED,
    }
}
