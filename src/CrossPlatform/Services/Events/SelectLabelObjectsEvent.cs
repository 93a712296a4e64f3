using System.Collections.Generic;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.CrossPlatform.Services.Events
{
    /// <summary>
    /// Asks the editor to select the label objects of these names.
    /// </summary>
    public class SelectLabelObjectsEvent : DYMOEvent<IEnumerable<string>>
    {
    }
}
