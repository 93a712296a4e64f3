using System.Linq;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Objects placed freely on tape that grows on its free edge: right in portrait, bottom in
    /// landscape. The other edges stay.
    /// </summary>
    public class GrowingDynamicLayoutManager : DynamicLayoutManager, IGrowingDynamicLayoutManager
    {
        /// <summary>
        /// Grows the label so that rect fits its layout bounds. With null, the free edge is fitted
        /// to all the objects, so the label also shrinks; with no objects it stays.
        /// </summary>
        public void GrowLayoutToContain(DYMORect rect)
        {
            bool rightEdge = Label.Orientation == ELabelOrientation.Portrait;
            if (rect == null)
            {
                if (LabelObjects.Count > 0)
                {
                    Label.MoveLayoutEdge(rightEdge, LabelObjects.Max(o => rightEdge ? o.Layout.Rect.Right : o.Layout.Rect.Bottom));
                }
            }
            else if (rightEdge ? rect.Right > Label.LayoutBounds.Right : rect.Bottom > Label.LayoutBounds.Bottom)
            {
                Label.MoveLayoutEdge(rightEdge, rightEdge ? rect.Right : rect.Bottom);
            }
        }
    }
}
