/*
 * Defines a parameterless event class over DYMOEvent with an object payload and no members of its
 * own.
 */
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.Application.AllPlatforms.Events
{
    public class ClearAuthTokensEvent : DYMOEvent<object>
    {

        public ClearAuthTokensEvent() :
        base()
        { }
    }
}
