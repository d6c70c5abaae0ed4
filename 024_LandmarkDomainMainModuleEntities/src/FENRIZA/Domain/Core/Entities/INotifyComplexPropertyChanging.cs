/*
 * Lets an entity expose ComplexPropertyChanging, a plain EventHandler event, to subscribers.
 */
namespace FENRIZA.Domain.Core.Entities
{
    using System;

    public interface INotifyComplexPropertyChanging
    {
        event EventHandler ComplexPropertyChanging;
    }
}
