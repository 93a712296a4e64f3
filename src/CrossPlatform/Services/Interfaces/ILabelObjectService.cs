using DYMO.CrossPlatform.Common;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.Interfaces
{
    /// <summary>
    /// The selected label objects, empty at first. Setting CurrentLabelObjects publishes
    /// CurrentLabelObjectsChangedEvent with the new collection.
    /// </summary>
    public interface ILabelObjectService
    {
        EnumerableCollection<ILabelObject> CurrentLabelObjects { get; set; }
    }
}
