namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// Objects placed freely on a label of fixed size.
    /// </summary>
    public interface IDynamicLayoutManager : ILayoutManager
    {
        void Move(ILabelObject labelObject, DYMOPoint location);

        void ReSize(ILabelObject labelObject, DYMOSize size);
    }
}
