/*
 * Tracks one label's change events and turns them into requests raised to the hosting editor:
 * rebuild frames, redraw some objects, or redraw the label shape. The CurrentLabel setter moves
 * the LabelChanged subscription whenever the label is replaced, and Dispose clears it, so a
 * disposed behavior no longer reacts to the label. Subclasses override the virtual behavior API
 * and OnLabelChanged, and call the protected raisers. Initialize must run after the editor has
 * attached its handlers, because each raiser does nothing when no handler is attached.
 */
using System;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Behaviors
{
    public class BaseLayoutBehavior : IDisposable
    {
        #region Events

        public event EventHandler<RecreateEventArgs> RecreateMe;

        public event EventHandler<RedrawEventArgs> RedrawMe;

        public event EventHandler RedrawLabelShape;

        #endregion

        #region Privates

        private ILabel<ILayoutManager> _currentLabel;

        #endregion

        #region Label Management

        protected ILabel<ILayoutManager> CurrentLabel
        {
            get
            {
                return _currentLabel;
            }

            // The old label is detached before the new one is attached, so at most one
            // subscription exists. Assigning null only detaches.
            set
            {
                if (_currentLabel != null)
                {
                    _currentLabel.LabelChanged -= OnLabelChanged;
                }

                _currentLabel = value;

                if (_currentLabel != null)
                {
                    _currentLabel.LabelChanged += OnLabelChanged;
                }
            }
        }

        /// <summary>
        /// An added object requests a rebuild that names the new object. A deletion requests a
        /// rebuild with no object, because the removed object has no frame left. Other change types
        /// are ignored here.
        /// </summary>
        protected virtual void OnLabelChanged(object sender, LabelChangedEventArgs args)
        {
            if (args.Change == ELabelChangeType.LabelObjectAdded)
            {
                OnRecreateMe(args.LabelObject);
            }
            else if (args.Change == ELabelChangeType.LabelObjectDeleted)
            {
                OnRecreateMe();
            }
        }

        #endregion

        #region Constructors 

        public BaseLayoutBehavior(ILabel<ILayoutManager> label)
        {
            CurrentLabel = label;
        }

        #endregion

        /// <summary>
        /// Must always be called on first setup to ensure the label gets properly rendered. 
        /// Must be public for plugin behaviors
        /// </summary>
        public void Initialize()
        {
            OnRecreateMe();
        }

        #region Behavior API

        public virtual void FitLabelToContent()
        {
        }

        public virtual bool CanObjectBeResized(ILabelObject labelObject)
        {
            return true;
        }

        public virtual bool CanObjectBeMoved(ILabelObject labelObject)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Deletions and Initialize call this with the default null, so the event then carries a
        /// null LabelObject.
        /// </summary>
        protected void OnRecreateMe(ILabelObject labelObject = null)
        {
            if (RecreateMe != null)
            {
                RecreateEventArgs args = new RecreateEventArgs
                {
                    LabelObject = labelObject
                };

                RecreateMe(this, args);
            }
        }

        protected void OnRedrawMe(ILabelObject labelObject)
        {
            // The single object is wrapped in a one-element collection so that both overloads
            // raise the same RedrawEventArgs.
            EnumerableCollection<ILabelObject> objectToRedraw = new EnumerableCollection<ILabelObject> { labelObject };
            OnRedrawMe(objectToRedraw);
        }

        protected void OnRedrawMe(IEnumerableCollection<ILabelObject> labelObjects)
        {
            if (RedrawMe != null)
            {
                RedrawEventArgs args = new RedrawEventArgs
                {
                    LabelObjects = labelObjects
                };

                RedrawMe(this, args);
            }
        }

        protected void OnRedrawLabelShape()
        {
            if (RedrawLabelShape != null)
            {
                RedrawLabelShape(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes the proposed rectangle and the label's LayoutBounds to MoveRequestHelper and
        /// returns its rectangle. CurrentLabel must be set, so a call after Dispose throws.
        /// </summary>
        protected DYMORect PrintableAreaRestrictedMoveRequest(DYMORect proposedLocation)
        {
            return MoveRequestHelper.PrintableAreaRestrictedMoveRequest(proposedLocation, CurrentLabel.LayoutBounds);
        }


        public void Dispose()
        {
            CurrentLabel = null;
        }
    }
}
