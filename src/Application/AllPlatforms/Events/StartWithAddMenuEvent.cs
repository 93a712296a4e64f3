/*
 * Defines a parameterless event class over DYMOEvent with a bool payload and no members of its
 * own.
 */
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.Application.AllPlatforms.Events
{
    public class StartWithAddMenuEvent : DYMOEvent<bool>
    {

        public StartWithAddMenuEvent() :
        base()
        { }
    }
}
