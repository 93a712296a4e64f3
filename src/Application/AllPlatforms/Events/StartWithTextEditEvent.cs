/*
 * Defines a parameterless event class over DYMOEvent, typed by the Action delegate, with no
 * members of its own.
 */
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;
using System;

namespace DYMO.Application.AllPlatforms.Events
{
    public class StartWithTextEditEvent : DYMOEvent<Action>
    {

        public StartWithTextEditEvent() :
        base()
        { }
    }
}
