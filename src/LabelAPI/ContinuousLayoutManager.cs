using System.Collections.Generic;
using System.Linq;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Objects end to end along continuous tape from the start of the layout bounds: left to right
    /// in landscape, top to bottom in portrait. Their order is the order they were added in, until
    /// swapped. The tape is as long as the objects need, plus the label's margins.
    /// </summary>
    public class ContinuousLayoutManager : BaseLayoutManager, IContinuousLayoutManager
    {
        private readonly List<ILabelObject> _sortedLabelObjects = new List<ILabelObject>();

        public IEnumerable<ILabelObject> SortedLabelObjects
        {
            get { return _sortedLabelObjects; }
        }

        public void SwapObjectPositions(ILabelObject first, ILabelObject second)
        {
            int firstIndex = _sortedLabelObjects.IndexOf(first);
            int secondIndex = _sortedLabelObjects.IndexOf(second);
            _sortedLabelObjects[firstIndex] = second;
            _sortedLabelObjects[secondIndex] = first;
            LayOut();
        }

        /// <summary>
        /// Never below the object's MinSize; the objects after it move along.
        /// </summary>
        public void ReSize(ILabelObject labelObject, DYMOSize size)
        {
            labelObject.Layout.Size = AtLeastMinSize(labelObject, size);
            LayOut();
            OnShapeChanged(labelObject);
        }

        protected override void OnLabelObjectsChanged()
        {
            _sortedLabelObjects.RemoveAll(o => !LabelObjects.Contains(o));
            _sortedLabelObjects.AddRange(LabelObjects.Where(o => !_sortedLabelObjects.Contains(o)));
            LayOut();
        }

        /// <summary>
        /// Places every object in its slot and fits the tape's length to them. The label reports
        /// a new length first, then each object that moved.
        /// </summary>
        private void LayOut()
        {
            bool landscape = Label.Orientation == ELabelOrientation.Landscape;
            List<ILabelObject> moved = new List<ILabelObject>();
            DYMOPoint slot = Label.LayoutBounds.Location;
            foreach (ILabelObject labelObject in _sortedLabelObjects)
            {
                if (!labelObject.Layout.Location.Equals(slot))
                {
                    labelObject.Layout.Location = slot;
                    moved.Add(labelObject);
                }
                DYMOSize size = labelObject.Layout.Size;
                slot += landscape ? new DYMOPoint(size.Width, 0f) : new DYMOPoint(0f, size.Height);
            }

            DYMOSize oldLabelSize = Label.LabelSize;
            Label.MoveLayoutEdge(landscape, landscape ? slot.X : slot.Y);
            if (!Label.LabelSize.Equals(oldLabelSize))
            {
                Label.OnLabelChanged(ELabelChangeType.ContinuousLabelLengthChanged, null);
            }

            foreach (ILabelObject labelObject in moved)
            {
                OnShapeChanged(labelObject);
            }
        }
    }
}
