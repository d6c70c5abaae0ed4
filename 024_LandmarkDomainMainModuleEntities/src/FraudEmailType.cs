/*
 * Registration and unregistration e-mail kinds, each followed by its completion kind, numbered 0
 * to 3.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum FraudEmailType
    {

        Register,

        RegisterComplete,

        UnRegister,

        UnRegisterComplete,
    }
}
