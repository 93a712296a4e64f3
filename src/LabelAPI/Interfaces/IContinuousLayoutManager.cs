using System.Collections.Generic;

namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// Objects end to end along continuous tape (left to right in landscape, top to bottom in
    /// portrait), in SortedLabelObjects order; the tape is as long as they need.
    /// </summary>
    public interface IContinuousLayoutManager : ILayoutManager
    {
        IEnumerable<ILabelObject> SortedLabelObjects { get; }

        void SwapObjectPositions(ILabelObject first, ILabelObject second);

        void ReSize(ILabelObject labelObject, DYMOSize size);
    }
}
