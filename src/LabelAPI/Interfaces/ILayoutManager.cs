using DYMO.CrossPlatform.Common;

namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// Holds a label's objects; adding to or removing from LabelObjects adds or removes them on
    /// the label.
    /// </summary>
    public interface ILayoutManager
    {
        EnumerableCollection<ILabelObject> LabelObjects { get; }

        void Remove(ILabelObject labelObject);
    }
}
