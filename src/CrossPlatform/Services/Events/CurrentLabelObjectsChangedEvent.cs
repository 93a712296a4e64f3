using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.Events
{
    /// <summary>
    /// The selected label objects changed; the payload is the new selection.
    /// </summary>
    public class CurrentLabelObjectsChangedEvent : DYMOEvent<EnumerableCollection<ILabelObject>>
    {
    }
}
