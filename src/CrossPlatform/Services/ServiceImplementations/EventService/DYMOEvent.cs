using System;
using System.Collections.Generic;

namespace DYMO.CrossPlatform.Services.ServiceImplementations.EventService
{
    /// <summary>
    /// An event with a payload. Publish calls the subscribers synchronously, in the order they
    /// subscribed, over a copy of the list, so a handler may publish again or subscribe and
    /// unsubscribe while it runs.
    /// </summary>
    public class DYMOEvent<TPayload>
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>
        /// Returns the ticket that Unsubscribe takes.
        /// </summary>
        public object Subscribe(Action<TPayload> action)
        {
            Subscription subscription = new Subscription(action);
            _subscriptions.Add(subscription);
            return subscription;
        }

        public void Unsubscribe(object ticket)
        {
            _subscriptions.Remove(ticket as Subscription);
        }

        public void Publish(TPayload payload)
        {
            foreach (Subscription subscription in _subscriptions.ToArray())
            {
                subscription.Action(payload);
            }
        }

        private class Subscription
        {
            public Subscription(Action<TPayload> action)
            {
                Action = action;
            }

            public Action<TPayload> Action { get; private set; }
        }
    }
}
