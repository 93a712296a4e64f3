using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.CrossPlatform.Services.Events
{
    /// <summary>
    /// Asks the editor to zoom so the whole label fits its view; the payload is unused.
    /// </summary>
    public class ZoomToFitEvent : DYMOEvent<object>
    {
    }
}
