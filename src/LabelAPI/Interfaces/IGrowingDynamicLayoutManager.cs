namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// Objects placed freely on tape that grows on its free edge: right in portrait, bottom in
    /// landscape.
    /// </summary>
    public interface IGrowingDynamicLayoutManager : IDynamicLayoutManager
    {
        /// <summary>
        /// Grows the label so that rect fits its layout bounds; null fits the free edge to all
        /// the objects, so the label can shrink too.
        /// </summary>
        void GrowLayoutToContain(DYMORect rect);
    }
}
