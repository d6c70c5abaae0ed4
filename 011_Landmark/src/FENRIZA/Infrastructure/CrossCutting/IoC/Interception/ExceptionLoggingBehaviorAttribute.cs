using System;

namespace FENRIZA.Infrastructure.CrossCutting.IoC.Interception
{
    /// <summary>
    /// Marks a class whose calls are intercepted for exception logging.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public sealed class ExceptionLoggingBehaviorAttribute : Attribute
    {
    }
}
