using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Objects placed freely on a fixed-size label; the label's size never changes.
    /// </summary>
    public class DynamicLayoutManager : BaseLayoutManager, IDynamicLayoutManager
    {
        public void Move(ILabelObject labelObject, DYMOPoint location)
        {
            labelObject.Layout.Location = location;
            OnShapeChanged(labelObject);
        }

        /// <summary>
        /// Never below the object's MinSize.
        /// </summary>
        public void ReSize(ILabelObject labelObject, DYMOSize size)
        {
            labelObject.Layout.Size = AtLeastMinSize(labelObject, size);
            OnShapeChanged(labelObject);
        }
    }
}
