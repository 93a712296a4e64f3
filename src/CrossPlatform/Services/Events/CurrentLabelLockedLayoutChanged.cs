using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.CrossPlatform.Services.Events
{
    /// <summary>
    /// The label's layout was locked (true) or unlocked (false).
    /// </summary>
    public class CurrentLabelLockedLayoutChanged : DYMOEvent<bool>
    {
    }
}
