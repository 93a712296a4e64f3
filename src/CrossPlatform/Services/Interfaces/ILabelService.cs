using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.Interfaces
{
    /// <summary>
    /// The label being edited and whether its layout is locked. Setting LockedLayout publishes
    /// CurrentLabelLockedLayoutChanged with the new value.
    /// </summary>
    public interface ILabelService
    {
        ILabel<ILayoutManager> CurrentLabel { get; set; }

        bool LockedLayout { get; set; }
    }
}
