/*
 * View model for the selectable frame around one label object. It forwards moves and resizes to
 * its renderer, keeps the renderer's move and resize flags in step with its own, and can
 * optionally take part in snap lines. Frame state changes are published to every frame through a
 * shared event service, and each frame reacts in OnFrameStateChanged. As a result, selecting one
 * frame deactivates the others, and in multi-select, resizing one frame puts every other active
 * frame into resizing. Content changes of the label object refresh the renderer. Dispose releases
 * the subscriptions made in the constructor and may run only once.
 */
using System;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.Controls.AllPlatforms.SnapLines;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    public class LabelObjectFrameViewModel : LabelEntityViewModel, IDisposable
    {
        #region Privates

        private ILabelObjectFrame _renderer;
        private EFrameState _state;
        private bool _supportsMove;
        private bool _supportsResize;
        private IDYMOEventService _eventService;

        #endregion

        #region Constructors

        /// <summary>
        /// Renderer is still null here, so the flag setters only store the values. The Renderer
        /// setter copies them across later.
        /// </summary>
        public LabelObjectFrameViewModel(ILabelObject labelObject, bool supportsSnapping, bool supportsResize, bool supportsMove)
        {
            LabelObject = labelObject;
            SetSnapping(supportsSnapping);
            SupportsResize = supportsResize;
            SupportsMove = supportsMove;

            SubscribeToEvents();
        }

        #endregion

        #region SnapLines

        protected EnumerableCollection<SnapResponsePayload> SnapResponses { get; set; }

        protected SnapperSource SnapperSource { get; set; }

        protected SnapperResponder SnapperResponder { get; set; }

        protected SnapResponseResponder SnapResponseResponder { get; set; }

        /// <summary>
        /// Does nothing while snapping is off. A move passes this frame's Move as the callback; a
        /// resize passes Resize together with the thumb location.
        /// </summary>
        public void DoSnapping(EMoveType moveType = EMoveType.Move, EThumbLocation thumbLocation = EThumbLocation.BottomCenter)
        {
            if (SnapResponseResponder != null)
            {
                if (moveType == EMoveType.Move)
                {
                    SnapResponseResponder.DoMoveSnap(Move);
                }
                else
                {
                    SnapResponseResponder.DoResizeSnap(Resize, thumbLocation);
                }
            }
        }

        /// <summary>
        /// All four snap objects are created or cleared together, because only SnapperSource is
        /// checked before the other two are disposed. The current ones are disposed first, so a
        /// replaced or dropped responder no longer answers for this frame.
        /// </summary>
        public void SetSnapping(bool isEnabled)
        {
            if (SnapperSource != null)
            {
                SnapperSource.Dispose();
                SnapperResponder.Dispose();
                SnapResponseResponder.Dispose();
            }

            if (isEnabled)
            {
                // The same SnapResponses collection is given to both the source and the response
                // responder, so the two share one list.
                SnapResponses = new EnumerableCollection<SnapResponsePayload>();
                SnapperSource = new SnapperSource(this, SnapResponses);
                SnapperResponder = new SnapperResponder(this, false);
                SnapResponseResponder = new SnapResponseResponder(this, SnapResponses);
            }
            else
            {
                SnapResponses = null;
                SnapperSource = null;
                SnapperResponder = null;
                SnapResponseResponder = null;
            }
        }

        #endregion SnapLines

        /// <summary>
        /// Fixes up an issue with Contiguous based objects that if you are moving an object 
        /// backwards it will want to place the object back on top of the object that you 
        /// just moved; This flag simply swaps the object with the one that it just replaced
        /// (only for 1 cycle)
        /// </summary>
        internal int MoveDir { get; set; }

        public ILabelObjectFrame Renderer
        {
            get
            {
                return _renderer;
            }

            // Assigning a renderer pushes the current SupportsResize and SupportsMove onto it, so
            // flags set before the renderer existed are not lost.
            set
            {
                _renderer = value;
                if (_renderer != null)
                {
                    _renderer.SupportsResize = SupportsResize;
                    _renderer.SupportsMove = SupportsMove;
                }
            }
        }

        public ILabelObject LabelObject { get; protected set; }

        #region State

        /// <summary>
        /// Nothing happens when the state is unchanged, and this also ends the chain of SetState
        /// calls that OnFrameStateChanged triggers. Renderer must be set, because handles are shown
        /// for every state except Inactive. ThumbData is replaced on each change and becomes null
        /// when none is passed; later resize snaps read it. The payload reaches all subscribed
        /// frames, including this one.
        /// </summary>
        public void SetState(EFrameState state, bool multiSelect = false, ThumbData thumbData = null)
        {
            if (!state.Equals(_state))
            {
                _state = state;
                ThumbData = thumbData;
                Renderer.SetHandlesVisibility(_state != EFrameState.Inactive);
                FrameStateChangedPayLoad payload = new FrameStateChangedPayLoad
                {
                    Sender = this,
                    MultiSelect = multiSelect,
                    State = _state
                };

                EventService.GetEvent<FrameStateChangedEvent>().Publish(payload);
            }
        }

        public ThumbData ThumbData { get; protected set; }

        public EFrameState State
        {
            get
            {
                return _state;
            }
        }

        #endregion

        #region Move

        public bool SupportsMove
        {
            get
            {
                return _supportsMove;
            }

            set
            {
                _supportsMove = value;
                if (Renderer != null)
                {
                    Renderer.SupportsMove = SupportsMove;
                }
            }
        }

        /// <summary>
        /// Moves the renderer by deltaInches. Unless silentMove is set, a snap event also fires
        /// while snapping is on. ContinuousLayoutBehavior uses the silent form to shift neighbours.
        /// </summary>
        public void Move(DYMOPoint deltaInches, bool silentMove = false)
        {
            Renderer.Move(deltaInches);
            if (!silentMove)
            {
                if (SnapperSource != null)
                {
                    SnapperSource.FireSnapEvent(EMoveType.Move);
                }
            }
        }

        #endregion

        #region Resize

        public bool SupportsResize
        {
            get
            {
                return _supportsResize;
            }

            set
            {
                _supportsResize = value;
                if (Renderer != null)
                {
                    Renderer.SupportsResize = value;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Move, but the snap event carries the ThumbData from the last
        /// SetState call.
        /// </summary>
        public void Resize(DYMORect rectInches, bool silent = false)
        {
            Renderer.Resize(rectInches);
            if (!silent)
            {
                if (SnapperSource != null)
                {
                    SnapperSource.FireSnapEvent(EMoveType.Resize, ThumbData);
                }
            }
        }

        #endregion

        /// <summary>
        /// Label Frames valid LabelLocation is always the CurrentLabels LayoutBounds, but when the object is rotated it's a different locationInches - you must use this property
        /// </summary>
        public override DYMORect FrameLocationInches
        {
            get
            {
                // This reads from the renderer, so it throws if no renderer has been assigned.
                return Renderer.FrameLocationInches;
            }
        }

        #region Event Subscription

        protected object FrameStateChangedTicket { get; set; }

        /// <summary>
        /// If a ticket is already held, the event-service subscription exists and is not made
        /// again.
        /// </summary>
        protected void SubscribeToEvents()
        {
            if (FrameStateChangedTicket == null)
            {
                FrameStateChangedTicket = EventService.GetEvent<FrameStateChangedEvent>().Subscribe(OnFrameStateChanged);
            }

            LabelObject.ContentChanged += LabelObject_ContentChanged;
        }

        /// <summary>
        /// Returning the ticket and clearing it lets SubscribeToEvents subscribe again later.
        /// </summary>
        protected void UnSubscribeToEvents()
        {
            if (FrameStateChangedTicket != null)
            {
                EventService.GetEvent<FrameStateChangedEvent>().Unsubscribe(FrameStateChangedTicket);
                FrameStateChangedTicket = null;
            }

            LabelObject.ContentChanged -= LabelObject_ContentChanged;
        }

        private void LabelObject_ContentChanged(object sender, LabelObjectContentChangedEventArgs e)
        {
            Renderer.Refresh();
        }

        /// <summary>
        /// In multi-select, when another frame starts resizing, this frame joins only if it is
        /// Active, and it republishes as multi-select. A frame that is already resizing is not
        /// Active, which stops the chain. In single select, any other frame entering a state other
        /// than Inactive makes this frame Inactive, unless it is Inactive already.
        /// </summary>
        private void OnFrameStateChanged(FrameStateChangedPayLoad payload)
        {
            if (payload.MultiSelect)
            {
                if (payload.State == EFrameState.Resizing && !payload.Sender.Equals(this) && State == EFrameState.Active)
                {
                    SetState(EFrameState.Resizing, true);
                }
            }
            else
            {
                if (!ReferenceEquals(payload.Sender, this))
                {
                    if (payload.State != EFrameState.Inactive && State != EFrameState.Inactive)
                    {
                        SetState(EFrameState.Inactive);
                    }
                }
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The service is resolved from the ServiceLocator on first use and cached, so all later
        /// publishes and unsubscribes go through the same instance.
        /// </summary>
        protected IDYMOEventService EventService
        {
            get
            {
                if (_eventService == null)
                {
                    _eventService = ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value;
                }

                return _eventService;
            }
        }

        #endregion

        #region IDispose implementation to clean up EventService

        private bool Disposed { get; set; }

        /// <summary>
        /// Hides the handles, drops both subscriptions and tears down snapping. A second call
        /// throws NotSupportedException instead of doing nothing.
        /// </summary>
        public void Dispose()
        {
            if (!Disposed)
            {
                Renderer.SetHandlesVisibility(false);
                UnSubscribeToEvents();
                SetSnapping(false);

                Disposed = true;
            }
            else
            {
                throw new NotSupportedException("Attempting a dispose on an object that is already disposed!");
            }
        }

        #endregion
    }
}
