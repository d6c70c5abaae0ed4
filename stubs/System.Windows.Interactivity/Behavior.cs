// Stand-in for Behavior<T> of the Blend SDK's System.Windows.Interactivity, which is not served
// here: Attach records the element as AssociatedObject and calls OnAttached; Detach calls
// OnDetaching and forgets the element.
using System;
using System.Windows;

namespace System.Windows.Interactivity
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            AssociatedObject = (T)dependencyObject;
            OnAttached();
        }

        public void Detach()
        {
            OnDetaching();
            AssociatedObject = null;
        }

        protected virtual void OnAttached() { }

        protected virtual void OnDetaching() { }
    }
}
