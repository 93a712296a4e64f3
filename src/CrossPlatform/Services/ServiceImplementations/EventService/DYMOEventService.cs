/*
 * Caches event instances by their type, so callers asking for the same TEvent share one instance
 * and therefore one subscriber list.
 */
using System;
using System.Collections.Generic;
using DYMO.CrossPlatform.Services.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations.EventService
{
    /// <summary>
    /// Hands out one instance of each event type, made on first request.
    /// </summary>
    public class DYMOEventService : IDYMOEventService
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : new()
        {
            object dymoEvent;
            if (!_events.TryGetValue(typeof(TEvent), out dymoEvent))
            {
                dymoEvent = new TEvent();
                _events.Add(typeof(TEvent), dymoEvent);
            }
            // The cast cannot fail, since each entry is stored under the type of the instance it
            // holds.
            return (TEvent)dymoEvent;
        }
    }
}
