/*
 * Watches its LabelObjects collection: each added object is reported to the label and has its
 * ContentChanged forwarded as a label change, and each removed one is reported and no longer
 * forwarded. Subclasses hook OnLabelObjectsChanged, clamp sizes with AtLeastMinSize and report
 * moves or resizes with OnShapeChanged.
 */
using System.Collections.Specialized;
using DYMO.CrossPlatform.Common;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Holds a label's objects and reports their additions, removals and content changes through
    /// the label it belongs to. The label takes its manager when it is made, before any object
    /// is added.
    /// </summary>
    public abstract class BaseLayoutManager : ILayoutManager
    {
        protected BaseLayoutManager()
        {
            LabelObjects = new EnumerableCollection<ILabelObject>();
            // Subscribed at construction, so objects added at any later point are seen.
            LabelObjects.CollectionChanged += LabelObjects_CollectionChanged;
        }

        public EnumerableCollection<ILabelObject> LabelObjects { get; private set; }

        internal Label Label { get; set; }

        /// <summary>
        /// Removing through the collection raises CollectionChanged, so the label hears of the
        /// deletion.
        /// </summary>
        public void Remove(ILabelObject labelObject)
        {
            LabelObjects.Remove(labelObject);
        }

        /// <summary>
        /// Runs after LabelObjects changed and before the label reports the change.
        /// </summary>
        protected virtual void OnLabelObjectsChanged()
        {
        }

        protected void OnShapeChanged(ILabelObject labelObject)
        {
            Label.OnLabelChanged(ELabelChangeType.LabelObjectShapeChanged, labelObject);
        }

        /// <summary>
        /// Each side is clamped on its own: size 0.05 x 0.3 with MinSize 0.2 x 0.1 gives 0.2 x 0.3.
        /// </summary>
        protected static DYMOSize AtLeastMinSize(ILabelObject labelObject, DYMOSize size)
        {
            DYMOSize minSize = labelObject.Layout.MinSize;
            return new DYMOSize(size.Width < minSize.Width ? minSize.Width : size.Width,
                                size.Height < minSize.Height ? minSize.Height : size.Height);
        }

        private void LabelObjects_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnLabelObjectsChanged();

            // Removals are handled before additions, so a replaced object is reported deleted
            // before its successor is reported added.
            if (e.OldItems != null)
            {
                foreach (ILabelObject labelObject in e.OldItems)
                {
                    // The object is unhooked first, so its later edits no longer reach the label.
                    labelObject.ContentChanged -= LabelObject_ContentChanged;
                    Label.OnLabelChanged(ELabelChangeType.LabelObjectDeleted, labelObject);
                }
            }

            if (e.NewItems != null)
            {
                foreach (ILabelObject labelObject in e.NewItems)
                {
                    labelObject.ContentChanged += LabelObject_ContentChanged;
                    Label.OnLabelChanged(ELabelChangeType.LabelObjectAdded, labelObject);
                }
            }
        }

        private void LabelObject_ContentChanged(object sender, LabelObjectContentChangedEventArgs e)
        {
            // sender is the label object that raised ContentChanged; BaseLabelObject passes
            // itself.
            Label.OnLabelChanged(ELabelChangeType.LabelObjectContentChanged, (ILabelObject)sender);
        }
    }
}
