namespace iPressNG2016.Desktop.ViewModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Application-wide events by type: every subscriber of a type gets each value published for
    /// it, in the order they subscribed.
    /// </summary>
    public static class EventSystem
    {
        private static readonly Dictionary<Type, List<Delegate>> Subscribers = new Dictionary<Type, List<Delegate>>();

        public static void Subscribe<TEventType>(Action<TEventType> action)
        {
            lock (Subscribers)
            {
                if (!Subscribers.TryGetValue(typeof(TEventType), out var list))
                    Subscribers[typeof(TEventType)] = list = new List<Delegate>();
                list.Add(action);
            }
        }

        public static void Publish<TEventType>(TEventType eventToPublish)
        {
            Delegate[] actions;
            lock (Subscribers)
            {
                if (!Subscribers.TryGetValue(typeof(TEventType), out var list)) return;
                actions = list.ToArray();
            }

            foreach (Action<TEventType> action in actions)
                action(eventToPublish);
        }
    }
}
