/*
 * View model for a frame drawn around the whole label. It holds a fixed rectangle and a background
 * colour, and it refreshes its renderer when the label reports that an object's shape or content
 * changed. The constructor subscribes to the label and registers a snap responder for this frame,
 * and Dispose undoes both once.
 */
using System;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.Controls.AllPlatforms.SnapLines;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    public class LabelFrameViewModel : LabelEntityViewModel, IDisposable
    {
        #region privates

        private DYMORect _rect;
        private DYMOColor _backColor;

        #endregion

        /// <summary>
        /// label must not be null, because its LabelChanged event is subscribed here. Renderer must
        /// be assigned before any shape or content change arrives, because the handler calls
        /// Refresh on it without a null check.
        /// </summary>
        public LabelFrameViewModel(DYMORect rect, DYMOColor backColor, ILabel<ILayoutManager> label)
        {
            Rect = rect;
            BackColor = backColor;
            SnapperResponder = new SnapperResponder(this, true);
            Label = label;
            Label.LabelChanged += Label_LabelChanged;
        }

        private void Label_LabelChanged(object sender, LabelChangedEventArgs e)
        {
            if (e.Change == ELabelChangeType.LabelObjectShapeChanged)
            {
                Renderer.Refresh();
            }
            else if (e.Change == ELabelChangeType.LabelObjectContentChanged)
            {
                Renderer.Refresh();
            }
        }

        public ILabelFrame Renderer { get; set; }

        public ILabel<ILayoutManager> Label { get; private set; }

        private SnapperResponder SnapperResponder { get; set; }

        /// <summary>
        /// Only the constructor sets this, and each set raises PropertyChanged for bindings.
        /// </summary>
        public DYMORect Rect
        {
            get
            {
                return _rect;
            }

            private set
            {
                _rect = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Label Frames valid LabelLocation is always the CurrentLabels LayoutBounds, but when the object is rotated it's a different locationInches - you must use this property
        /// </summary>
        public override DYMORect FrameLocationInches
        {
            get { return Rect; }
        }

        public DYMOColor BackColor
        {
            get
            {
                return _backColor;
            }

            set
            {
                _backColor = value;
                OnPropertyChanged();
            }
        }

        #region IDispose implementation

        private bool Disposed { get; set; }

        /// <summary>
        /// Calls after the first do nothing. The snap responder is disposed after the flag is set.
        /// </summary>
        public void Dispose()
        {
            if (!Disposed)
            {
                if (Label != null)
                {
                    Label.LabelChanged -= Label_LabelChanged;
                }

                Disposed = true;
                SnapperResponder.Dispose();
            }
        }

        #endregion
    }
}
