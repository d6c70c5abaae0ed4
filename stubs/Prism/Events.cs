// Stand-in for Prism 4's event aggregator (Microsoft.Practices.Prism.Events), which is not
// served here. Written from the desk client's calls: GetEvent<T>() hands out one event object
// per event type; Subscribe/Unsubscribe/Publish on CompositePresentationEvent<T>. Publishing
// calls every subscriber on the publishing thread, in the order they subscribed. Subscribers are
// held by strong references until they unsubscribe.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread
    }

    public abstract class EventBase
    {
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public virtual void Subscribe(Action<TPayload> action)
        {
            Subscribe(action, ThreadOption.PublisherThread);
        }

        public virtual void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (subscribers) subscribers.Add(action);
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (subscribers)
            {
                int i = subscribers.FindIndex(s => s.Equals(subscriber));
                if (i >= 0) subscribers.RemoveAt(i);
            }
        }

        public virtual void Publish(TPayload payload)
        {
            Action<TPayload>[] current;
            lock (subscribers) current = subscribers.ToArray();
            foreach (var action in current) action(payload);
        }
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType();
                    events[typeof(TEventType)] = existing;
                }
                return (TEventType)existing;
            }
        }
    }
}
