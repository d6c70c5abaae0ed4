using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Search
{
    /// <summary>
    /// Keeps a command's CanExecuteChanged handlers as weak references, so a command does not keep
    /// its listeners alive, and moves them on or off CommandManager.RequerySuggested.
    /// </summary>
    internal static class CommandManagerHelper
    {
        private static IEnumerable<EventHandler> LiveHandlers(List<WeakReference> handlers)
        {
            if (handlers == null) yield break;
            // Dead references are dropped as the list is walked.
            handlers.RemoveAll(w => !(w.Target is EventHandler));
            foreach (var w in handlers.ToArray())
            {
                if (w.Target is EventHandler handler) yield return handler;
            }
        }

        internal static void CallWeakReferenceHandlers(List<WeakReference> handlers)
        {
            foreach (var handler in LiveHandlers(handlers))
                handler(null, EventArgs.Empty);
        }

        internal static void AddHandlersToRequerySuggested(List<WeakReference> handlers)
        {
            foreach (var handler in LiveHandlers(handlers))
                CommandManager.RequerySuggested += handler;
        }

        internal static void RemoveHandlersFromRequerySuggested(List<WeakReference> handlers)
        {
            foreach (var handler in LiveHandlers(handlers))
                CommandManager.RequerySuggested -= handler;
        }

        internal static void AddWeakReferenceHandler(ref List<WeakReference> handlers, EventHandler handler)
        {
            if (handlers == null) handlers = new List<WeakReference>();
            handlers.Add(new WeakReference(handler));
        }

        internal static void RemoveWeakReferenceHandler(List<WeakReference> handlers, EventHandler handler)
        {
            handlers?.RemoveAll(w => w.Target == null || (EventHandler)w.Target == handler);
        }
    }
}
