/*
 * Keeps the on-screen editing frames of a label in step with the label's objects, and turns drag
 * gestures into layout changes that can be undone. Assigning CurrentLabel builds a layout behavior
 * for that label. The behavior's RecreateMe event rebuilds the label bounds, the printable area
 * and one frame view model per label object, and the frame collection's change handler puts each
 * frame on the renderer. Move and resize requests ask the layout behavior how far each frame may
 * go and apply the smallest allowed step to the whole group; the matching Done methods then snap,
 * write the result to the label inside an undo transaction and return the frames to Active.
 * Selection flows both ways through the event service: frame state changes update the label object
 * service's current objects, and selection events from elsewhere activate the matching frames.
 * CurrentLabel must be set before Renderer, because the Renderer setter initializes the layout
 * behavior.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using DYMO.CrossPlatform.Common.MVVM;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Events;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.Behaviors;
using DYMO.Controls.AllPlatforms.SnapLines;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Services;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    /// <summary>
    /// Disposes the frames and label bounds it creates on each reset, and disposes its snap liner
    /// and layout behavior in Dispose.
    /// </summary>
    public class LabelEditControlViewModel : BaseViewModel, IDisposable
    {
        /// <summary>
        /// Undo transaction held open across the steps of one resize drag; it is null when no
        /// resize is in progress.
        /// </summary>
        private ITransaction _resizeTransaction;
        private ILabelService _labelService;
        /// <summary>
        /// The label service is resolved from the service locator on first use and cached; the
        /// constructor reads it to seed LockedLayout.
        /// </summary>
        protected ILabelService LabelService
        {
            get { return _labelService ?? (_labelService = ServiceLocator.Instance.CreateServiceFromInterface<ILabelService>().Value); }
        }

        private ILabelEditControl _renderer;
        private bool _lockedLayout;
        private LabelFrameViewModel _labelBoundsVM;
        private PrintableAreaViewModel _printableAreaVM;
        private EnumerableCollection<LabelObjectFrameViewModel> _labelObjectFrameVMs;
        private ILabel<ILayoutManager> _currentLabel;
        private ILayoutBehavior _layoutBehavior;

        private ILabelObjectService _labelObjectService;
        private IUndoService _undoService;
        private IDYMOEventService _eventService;

        private bool _enableSnapping = true;
        public LabelEditControlViewModel()
        {
            SnapLiner = new SnapLiner();
            // If the service reports a locked layout, the setter's loop reads LabelObjectFrameVMs,
            // which lazily creates an empty collection, so no layout behavior is needed this
            // early.
            LockedLayout = LabelService.LockedLayout; 
            SubscribeToEvents();
        }

        /// <summary>
        /// This flag is read only when frames are created in RecreateMe and when the selection
        /// changes, so a new value reaches frames on their next rebuild or selection, not at once.
        /// </summary>
        public bool EnableSnapping
        {
            get { return _enableSnapping; }
            set { _enableSnapping = value; }
        }

        private SnapLiner SnapLiner { get; set; }

        /// <summary>
        /// Setting the renderer also hands it to the snap liner and calls
        /// LayoutBehavior.Initialize. That needs a layout behavior, which is created only when
        /// CurrentLabel is assigned, so the label must be set first.
        /// </summary>
        public ILabelEditControl Renderer
        {
            get { return _renderer; }
            set
            {
                _renderer = value;
                SnapLiner.Renderer = _renderer;
                LayoutBehavior.Initialize();
            }
        }

        public bool LockedLayout
        {
            get { return _lockedLayout; }
            set
            {
                if (value != _lockedLayout)
                {
                    _lockedLayout = value;
                    // When unlocked, every frame can move and resize again as far as the layout
                    // behavior allows, as when frames are added.
                    foreach (LabelObjectFrameViewModel lof in LabelObjectFrameVMs)
                    {
                        lof.SupportsResize = !value && LayoutBehavior.CanObjectBeResized(lof.LabelObject);
                        lof.SupportsMove = !value && LayoutBehavior.CanObjectBeMoved(lof.LabelObject);
                    }
                    OnPropertyChanged("LockedLayout");
                }
            }
        }

        /// <summary>
        /// Handler for CurrentLabelLockedLayoutChanged; it goes through the setter, so the frames'
        /// move and resize flags are recomputed only when the value actually changes.
        /// </summary>
        private void OnLockedLayoutChanged(bool locked)
        {
            LockedLayout = locked;
        }

        /// <summary>
        /// Replacing the bounds view model removes and disposes the previous one and adds the new
        /// one to the renderer; without a renderer only the field changes, so nothing is shown or
        /// disposed.
        /// </summary>
        public LabelFrameViewModel LabelBoundsVM
        {
            get { return _labelBoundsVM; }
            protected set
            {
                if (_labelBoundsVM != null && Renderer != null)
                {
                    Renderer.RemoveLabelBounds();
                    _labelBoundsVM.Dispose();
                }

                _labelBoundsVM = value;
            
                if (_labelBoundsVM != null && Renderer != null)
                {
                    Renderer.AddLabelBounds(_labelBoundsVM);
                }
                OnPropertyChanged("LabelBoundsVM");
            }
        }

        /// <summary>
        /// The getter never returns null. The first read creates an empty collection and hooks its
        /// change handler, so merely reading this property has a side effect.
        /// </summary>
        public EnumerableCollection<LabelObjectFrameViewModel> LabelObjectFrameVMs
        {
            get
            {
                if (_labelObjectFrameVMs == null)
                {
                    _labelObjectFrameVMs = new EnumerableCollection<LabelObjectFrameViewModel>();
                    SubscribeToLOFEvents();
                }
                return _labelObjectFrameVMs;
            }
            // Swapping the whole collection moves the change handler to the new collection,
            // removes and disposes every old frame over a snapshot array, and adds the new frames
            // straight to the renderer. These new frames bypass the Add branch of the change
            // handler, so their move and resize flags are not recomputed. The renderer and the new
            // value are both dereferenced.
            protected set
            {
                if (_labelObjectFrameVMs != null)
                {
                    UnSubscribeToLOFEvents();
                    foreach (LabelObjectFrameViewModel vm in _labelObjectFrameVMs.ToArray())
                    {
                        Renderer.RemoveLabelObject(vm);
                        vm.Dispose();
                    }
                }

                _labelObjectFrameVMs = value;
                SubscribeToLOFEvents();

                foreach (LabelObjectFrameViewModel vm in _labelObjectFrameVMs)
                {
                    Renderer.AddLabelObject(vm);
                }
                OnPropertyChanged("LabelObjectFrameVMs");
            }
        }

        /// <summary>
        /// These three views are lazy filters on State and are evaluated anew on each enumeration;
        /// ToArray is used where a fixed set is needed while states change.
        /// </summary>
        public IEnumerable<LabelObjectFrameViewModel> ActiveLOFs
        {
            get
            {
                return LabelObjectFrameVMs.Where(a => a.State == EFrameState.Active);
            }
        }

        public IEnumerable<LabelObjectFrameViewModel> MovingLOFs
        {
            get
            {
                return LabelObjectFrameVMs.Where(a => a.State == EFrameState.Moving);
            }
        }

        public IEnumerable<LabelObjectFrameViewModel> ResizingLOFs
        {
            get
            {
                return LabelObjectFrameVMs.Where(a => a.State == EFrameState.Resizing);
            }
        }

        /// <summary>
        /// Reports the thumb of the first resizing frame that carries thumb data, or BottomCenter
        /// when none does, for example when no resize is in progress.
        /// </summary>
        public EThumbLocation ResizeThumb
        {
            get
            {
                EThumbLocation type = EThumbLocation.BottomCenter;
                foreach (LabelObjectFrameViewModel vm in ResizingLOFs)
                {
                    if (vm.ThumbData != null)
                    {
                        type = vm.ThumbData.Location;
                        break;
                    }
                }
                return type;
            }
        }

        /// <summary>
        /// Swapping the label moves the collection handler from the old label to the new one.
        /// Frames are cleared while the old label is still current, because ResetAllData does
        /// nothing when CurrentLabel is null. A new layout behavior is then built; frames for the
        /// new label are created only when that behavior raises RecreateMe.
        /// </summary>
        public ILabel<ILayoutManager> CurrentLabel
        {
            get { return _currentLabel; }
            set
            {
                if (_currentLabel != null)
                {
                    _currentLabel.LayoutManager.LabelObjects.CollectionChanged -= LabelObjects_CollectionChanged;
                }

                ResetAllData();
                _currentLabel = value;
            
                if (_currentLabel != null)
                {
                    _currentLabel.LayoutManager.LabelObjects.CollectionChanged += LabelObjects_CollectionChanged;
                }
                ResetLayoutBehavior();
                OnPropertyChanged("CurrentLabel");
            }
        }

        /// <summary>
        /// After a removal or reset in the label, every frame's z-index is renumbered from the
        /// label's object order in steps of 100: with three objects, the first gets 0, the second
        /// 100 and the third 200. Each object in the label is expected to have a frame, since First
        /// throws when no frame matches. Adds and moves leave z-indexes as they are.
        /// </summary>
        private void LabelObjects_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset ||
                e.Action == NotifyCollectionChangedAction.Remove)
            {
                int tempZ = 0;
                foreach (ILabelObject lo in CurrentLabel.LayoutManager.LabelObjects)
                {
                    LabelObjectFrameViewModel vm = LabelObjectFrameVMs.Where(p => p.LabelObject == lo).First();
                    Renderer.UpdateZIndex(vm, tempZ);
                    tempZ += 100;
                }
            }
        } 

        /// <summary>
        /// Moves every Moving frame by the same delta. Each frame's destination goes to the layout
        /// behavior, which returns where that frame may go. Per axis, the allowed step with the
        /// smallest magnitude wins, so no frame passes its limit and the group keeps its shape. For
        /// a request of (0.5, 0.2), where one frame may go (0.5, 0.2) and another only (0.1, 0.2),
        /// all frames move (0.1, 0.2). The label itself changes only in DoneMoving.
        /// </summary>
        public void MoveRequest(DYMOPoint deltaMoveInches, bool changeState = false)
        {
            // changeState turns the current selection into Moving frames at the start of a drag.
            if (changeState)
            {
                foreach (LabelObjectFrameViewModel vm in ActiveLOFs.ToArray())
                {
                    vm.SetState(EFrameState.Moving, true);
                }
            }

            // MaxValue is the starting minimum, so the first frame's allowed step always replaces
            // it; the comparison uses magnitude but keeps the sign. With no Moving frames, both
            // loops do nothing.
            float tempX = float.MaxValue;
            float tempY = float.MaxValue;

            foreach(LabelObjectFrameViewModel vm in MovingLOFs)
            {  
                DYMORect tempRect  = vm.FrameLocationInches,
                         destRect  = tempRect + deltaMoveInches;
                DYMOPoint tempDelta = LayoutBehavior.MoveRequest(destRect, vm, LabelObjectFrameVMs).Location - tempRect.Location;

                if(Math.Abs(tempDelta.X) < Math.Abs(tempX))
                {
                    tempX = tempDelta.X;
                }
                                
                if(Math.Abs(tempDelta.Y) < Math.Abs(tempY))
                {
                    tempY = tempDelta.Y;
                }
            }
      
            deltaMoveInches = new DYMOPoint(tempX, tempY);
            
            foreach (LabelObjectFrameViewModel vm in MovingLOFs)
            {
                vm.Move(deltaMoveInches, false);
            }
        }

        /// <summary>
        /// Ends a move drag. Unless silent, each frame snaps first; then all final positions are
        /// written to the label through the layout behavior inside one undo transaction, so the
        /// whole move is a single undo step. Frames return to Active and snap lines are cleared.
        /// Nothing happens when no frame is Moving.
        /// </summary>
        protected void DoneMoving(bool silent = false)
        {
            if (MovingLOFs.Count() == 0)
                return;

            if (!silent)
            {
                foreach (LabelObjectFrameViewModel vm in MovingLOFs)
                {
                    vm.DoSnapping(EMoveType.Move, EThumbLocation.BottomCenter);
                }
            }

            using (UndoService.CreateTransaction())
            {
                foreach (LabelObjectFrameViewModel vm in MovingLOFs.ToArray())
                {
                    LayoutBehavior.MoveOnLabel(vm.LabelObject, vm.FrameLocationInches.Location, LabelObjectFrameVMs);
                }
            }

            foreach (LabelObjectFrameViewModel vm in MovingLOFs.ToArray())
            {
                vm.SetState(EFrameState.Active, true);
            }
            // SnapLiner.Renderer is the renderer given in the Renderer setter, so a renderer must
            // be set by now.
            SnapLiner.Renderer.ClearAllSnapLines();
        }

        /// <summary>
        /// Called for each step of a resize drag. The first call opens an undo transaction kept
        /// until DoneResizing commits it, so every step of one drag is undone together. At least
        /// one Resizing frame must carry thumb data, because First throws otherwise; that thumb's
        /// offset is applied to all resizing frames.
        /// </summary>
        public void ResizeRequest(DYMOPoint offsetInches)
        {
            if (_resizeTransaction == null)
            {
                _resizeTransaction = UndoService.CreateTransaction();
            }

            float tempX = float.MaxValue;
            float tempY = float.MaxValue;
            ThumbData thumbData = ResizingLOFs.Where(a => a.ThumbData != null).First().ThumbData;
            thumbData.OffsetInches = offsetInches;

            foreach (LabelObjectFrameViewModel vm in ResizingLOFs)
            {
                // If the offset would make any frame's rect invalid under its minimum size, this
                // step is reduced to a zero offset on both axes for every frame.
                DYMORect destRect = thumbData.ApplyOffset(vm.FrameLocationInches, vm.LabelObject.Layout.MinSize);
                if (!destRect.IsValid)
                {
                    tempX = 0;
                    tempY = 0;
                    break;
                }

                DYMOPoint deltaRect = LayoutBehavior.ResizeRequest(destRect, thumbData);

                // As in MoveRequest, the smallest allowed change per axis is applied to all
                // frames: an offset of (0.3, -0.1) with frames allowed (0.3, -0.1) and (0.2, -0.1)
                // becomes (0.2, -0.1).
                if (Math.Abs(deltaRect.X) < Math.Abs(tempX))
                {
                    tempX = deltaRect.X;
                }

                if (Math.Abs(deltaRect.Y) < Math.Abs(tempY))
                {
                    tempY = deltaRect.Y;
                }
            }

            thumbData.OffsetInches = new DYMOPoint(tempX, tempY);

            // Each step is written to the label at once, and the object's stored layout is then
            // read back by name. If the label adjusted the rect, the frame takes the label's rect
            // so the two agree. The first name match is used, so object names are expected to be
            // unique within the label.
            foreach (LabelObjectFrameViewModel lof in ResizingLOFs)
            {
                lof.Resize(thumbData.ApplyOffset(lof.FrameLocationInches, lof.LabelObject.Layout.MinSize), false);
                LayoutBehavior.ResizeOnLabel(lof.LabelObject, lof.FrameLocationInches);
                ObjectLayout labelLayout = CurrentLabel.LayoutManager.LabelObjects.Where(a => a.Name == lof.LabelObject.Name).First().Layout;

                if (!labelLayout.Rect.Equals(lof.FrameLocationInches))
                {
                    lof.Resize(labelLayout.Rect, false);
                }
                lof.Renderer.Refresh();
            }
        }

        /// <summary>
        /// Nothing happens when no frame is Resizing.
        /// </summary>
        protected void DoneResizing()
        {
            if (ResizingLOFs.Count() == 0)
                return;

            // The snapped rect is written to the label before the commit, so the snap
            // adjustment belongs to the same undo step.
            foreach (LabelObjectFrameViewModel vm in ResizingLOFs)
            {
                vm.DoSnapping(EMoveType.Resize, ResizeThumb);
                LayoutBehavior.ResizeOnLabel(vm.LabelObject, vm.FrameLocationInches);
            }

            // Committing and clearing the field lets the next ResizeRequest open a fresh
            // transaction for the next drag.
            if (_resizeTransaction != null)
            {
                _resizeTransaction.Commit();
                _resizeTransaction = null;
            }

            foreach (LabelObjectFrameViewModel vm in ResizingLOFs)
            {
                vm.SetState(EFrameState.Active, true);
            }
            SnapLiner.Renderer.ClearAllSnapLines();
        }

        /// <summary>
        /// Ends whichever gesture is in progress; each Done method returns at once when no frame is
        /// in its state. The silent flag only skips snapping for moves.
        /// </summary>
        public void DoneChanging(bool silent = false)
        {
            DoneMoving(silent);
            DoneResizing();
        }

        public void DeselectAllLabelObjects()
        {
            foreach (LabelObjectFrameViewModel vm in ActiveLOFs)
            {
                vm.SetState(EFrameState.Inactive, false);
            }
        }

        /// <summary>
        /// Ignored while the layout is locked. Each selected object is removed from the label held
        /// by the label service, and the current selection is emptied; the removals and the cleared
        /// selection share one undo transaction.
        /// </summary>
        public void DeleteSelectedObjects()
        {
            if (LockedLayout)
                return;
            
            using (UndoService.CreateTransaction())
            {
                foreach (LabelObjectFrameViewModel vm in ActiveLOFs.ToArray())
                {
                    ServiceLocator.Instance.CreateServiceFromInterface<ILabelService>().Value.CurrentLabel.LayoutManager.Remove(vm.LabelObject);
                }
                LabelObjectService.CurrentLabelObjects.Clear();
            }
        }
        
        /// <summary>
        /// Clears the bounds, the printable area and all frames, and empties the renderer; this
        /// needs both a label and a renderer. Clearing the collection raises a Reset, which the
        /// frame handler ignores, so Renderer.Clear removes the frames from view.
        /// </summary>
        protected void ResetAllData()
        {
            ResetLabelShape();
            if (CurrentLabel != null && Renderer != null)
            {
                if (LabelObjectFrameVMs != null)
                {
                    foreach (LabelObjectFrameViewModel vm in LabelObjectFrameVMs)
                    {
                        vm.Dispose();
                    }
                    LabelObjectFrameVMs.Clear(); 
                }
                Renderer.Clear();
            }
        }

        /// <summary>
        /// The printable area is created together with the bounds in RecreateMe and
        /// RedrawLabelShape, so a non-null LabelBoundsVM means there is a printable area to dispose
        /// here.
        /// </summary>
        protected void ResetLabelShape()
        {
            if (CurrentLabel != null && Renderer != null && LabelBoundsVM != null)
            {
                LabelBoundsVM.Dispose();
                LabelBoundsVM = null;
                Renderer.RemoveLabelBounds();
                Renderer.RemovePrintableArea();
                _printableAreaVM.Dispose();
                _printableAreaVM = null;
            }
        }

        #region LabelObjectFrames event handlers
        
        protected void SubscribeToLOFEvents()
        {
            LabelObjectFrameVMs.CollectionChanged += LabelObjectFrames_CollectionChanged;
        }
        
        /// <summary>
        /// Keeps the renderer in step with the frame collection; changes made before a renderer
        /// exists are not shown. Only the first item of an Add or Remove is handled, so frames are
        /// expected to be added and removed one at a time.
        /// </summary>
        private void LabelObjectFrames_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (Renderer == null)
            {
                return;
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    {
                        LabelObjectFrameViewModel lof = (LabelObjectFrameViewModel)e.NewItems[0];
                        // A frame can move or resize only if the behavior allows it for that
                        // object and the layout is unlocked. After each add or remove, the
                        // behavior fits the label to its content.
                        lof.SupportsMove = LayoutBehavior.CanObjectBeMoved(lof.LabelObject) && !LockedLayout;
                        lof.SupportsResize = LayoutBehavior.CanObjectBeResized(lof.LabelObject) && !LockedLayout;
                        Renderer.AddLabelObject(lof);
                        LayoutBehavior.FitLabelToContent();
                        break;
                    }
                case NotifyCollectionChangedAction.Remove:
                    {
                        LabelObjectFrameViewModel lof = (LabelObjectFrameViewModel)e.OldItems[0];
                        Renderer.RemoveLabelObject(lof);
                        LayoutBehavior.FitLabelToContent();
                        break;
                    }
                case NotifyCollectionChangedAction.Replace:
                    {
                        if (e.OldItems != null)
                        {
                            foreach (LabelObjectFrameViewModel lof in e.OldItems)
                            {
                                Renderer.RemoveLabelObject(lof);
                            }
                        }
                        break;
                    }
                // Reset needs no work here, because ResetAllData clears the renderer itself after
                // clearing the collection.
                case NotifyCollectionChangedAction.Reset:
                case NotifyCollectionChangedAction.Move:
                    break;
            }
        }
        
        protected void UnSubscribeToLOFEvents()
        {
            LabelObjectFrameVMs.CollectionChanged -= LabelObjectFrames_CollectionChanged;
        }

        #endregion

        /// <summary>
        /// Tokens returned by the event service subscriptions. A null ticket means not subscribed,
        /// which lets SubscribeToEvents and UnSubscribeToEvents be called repeatedly without
        /// subscribing or unsubscribing twice.
        /// </summary>
        protected object FrameStateChangedTicket { get; set; }
        protected object CurrentLabelObjectsChangedTicket { get; set; }
        protected object LockedLayoutChangeTicket { get; set; }
        protected object ZoomToFitTicket { get; set; }
        protected object SelectObjectsTicket { get; set; }

        protected void SubscribeToEvents()
        {
            if (FrameStateChangedTicket == null)
            {
                FrameStateChangedTicket = EventService.GetEvent<FrameStateChangedEvent>().Subscribe(OnFrameStateChanged);
            }

            if (CurrentLabelObjectsChangedTicket == null)
            {
                CurrentLabelObjectsChangedTicket = EventService.GetEvent<CurrentLabelObjectsChangedEvent>().Subscribe(OnCurrentLabelObjectsChanged);
            }

            if (LockedLayoutChangeTicket == null)
            {
                LockedLayoutChangeTicket = EventService.GetEvent<CurrentLabelLockedLayoutChanged>().Subscribe(OnLockedLayoutChanged);
            }  

            if (ZoomToFitTicket == null)
            {
                ZoomToFitTicket = EventService.GetEvent<ZoomToFitEvent>().Subscribe(OnZoomToFit);
            }  

            if (SelectObjectsTicket == null)
            {
                SelectObjectsTicket = EventService.GetEvent<SelectLabelObjectsEvent>().Subscribe(OnSelectLabelObjects);
            } 
        }

        protected void UnSubscribeToEvents()
        {
            if (FrameStateChangedTicket != null)
            {
                EventService.GetEvent<FrameStateChangedEvent>().Unsubscribe(FrameStateChangedTicket);
                FrameStateChangedTicket = null;
            }

            if (CurrentLabelObjectsChangedTicket != null)
            {
                EventService.GetEvent<CurrentLabelObjectsChangedEvent>().Unsubscribe(CurrentLabelObjectsChangedTicket);
                CurrentLabelObjectsChangedTicket = null;
            }
            
            if (LockedLayoutChangeTicket != null)
            {
                EventService.GetEvent<CurrentLabelLockedLayoutChanged>().Unsubscribe(LockedLayoutChangeTicket);
                LockedLayoutChangeTicket = null;
            }

            if (ZoomToFitTicket != null)
            {
                EventService.GetEvent<ZoomToFitEvent>().Unsubscribe(ZoomToFitTicket);
                ZoomToFitTicket = null;
            }

            if (SelectObjectsTicket != null)
            {
                EventService.GetEvent<SelectLabelObjectsEvent>().Unsubscribe(SelectObjectsTicket);
                SelectObjectsTicket = null;
            }
        }

        /// <summary>
        /// Applies a selection made elsewhere. Each object with a frame becomes Active, with true
        /// as the second argument only when more than one object is selected, and gets snapping
        /// only if both EnableSnapping and the layout behavior allow snap lines. Objects without a
        /// frame are skipped, and unlisted frames keep their state.
        /// </summary>
        private void OnCurrentLabelObjectsChanged(EnumerableCollection<ILabelObject> labelObjects)
        {
            foreach (ILabelObject labelObject in labelObjects) 
            {
                LabelObjectFrameViewModel lof = LabelObjectFrameVMs.FirstOrDefault(a=>a.LabelObject.Equals(labelObject));
                if (lof != null)
                {
                    lof.SetState(EFrameState.Active, labelObjects.Count > 1);
                    lof.SetSnapping(EnableSnapping && LayoutBehavior.SupportsSnapLines);
                }
            }
        }

        /// <summary>
        /// Builds the selection from every frame that is not Inactive, including Moving and
        /// Resizing frames. It is published to the label object service only when the change was to
        /// Active or Inactive, so starting a drag does not reset the selection.
        /// </summary>
        private void OnFrameStateChanged(FrameStateChangedPayLoad payload)
        {
            EnumerableCollection<ILabelObject> selectedObjects = new EnumerableCollection<ILabelObject>();
            foreach (LabelObjectFrameViewModel lof in LabelObjectFrameVMs.Where(a => a.State != EFrameState.Inactive))
            {
                selectedObjects.Add(lof.LabelObject);
            }

            if (payload.State == EFrameState.Active || payload.State == EFrameState.Inactive)
            {
                LabelObjectService.CurrentLabelObjects = selectedObjects;
            }
        }

        protected ILayoutBehavior LayoutBehavior
        {
            get { return _layoutBehavior; }
        }

        /// <summary>
        /// Replaces the layout behavior for the current label, first detaching and disposing the
        /// old one. Handlers are attached before Initialize, so any RecreateMe or redraw event
        /// raised during initialization reaches this view model.
        /// </summary>
        protected void ResetLayoutBehavior()
        {
            if (_layoutBehavior != null)
            {
                UnSubscribeToBehaviorEvents();
                _layoutBehavior.Dispose();
            }
            _layoutBehavior = LayoutBehaviorFactory.Instance.Create(CurrentLabel);
            SubscribeToBehaviorEvents();

            _layoutBehavior.Initialize();
        }

        private void SubscribeToBehaviorEvents()
        {
            LayoutBehavior.RecreateMe += LayoutBehavior_RecreateMe;
            LayoutBehavior.RedrawMe += LayoutBehavior_RedrawMe;
            LayoutBehavior.RedrawLabelShape += LayoutBehavior_RedrawLabelShape;
        }

        private void UnSubscribeToBehaviorEvents()
        {
            LayoutBehavior.RecreateMe -= LayoutBehavior_RecreateMe;
            LayoutBehavior.RedrawMe -= LayoutBehavior_RedrawMe;
            LayoutBehavior.RedrawLabelShape -= LayoutBehavior_RedrawLabelShape;
        }

        /// <summary>
        /// The service properties resolve from the service locator on first use and cache the
        /// result.
        /// </summary>
        protected ILabelObjectService LabelObjectService
        {
            get { return _labelObjectService ?? (_labelObjectService = ServiceLocator.Instance.CreateServiceFromInterface<ILabelObjectService>().Value); }
        }

        protected IUndoService UndoService
        {
            get { return _undoService ?? (_undoService = ServiceLocator.Instance.CreateServiceFromInterface<IUndoService>().Value); }
        }

        protected IDYMOEventService EventService
        {
            get { return _eventService ?? (_eventService = ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value); }
        }

        private void LayoutBehavior_RedrawMe(object sender, RedrawEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds all visuals from the label: the bounds, the printable area and one frame per
        /// object, in label order. Each Add runs the frame handler, which puts the frame on the
        /// renderer and fits the label. The old frames that are not Inactive are captured first;
        /// ResetAllData disposes them, but they still supply their label objects for matching.
        /// </summary>
        private void LayoutBehavior_RecreateMe(object sender, RecreateEventArgs e)
        {
            if (Renderer == null)
            {
                return;
            }

            List<LabelObjectFrameViewModel> selectedLofs = LabelObjectFrameVMs.Where(a => a.State != EFrameState.Inactive).ToList();

            ResetAllData();

            LabelBoundsVM = new LabelFrameViewModel(new DYMORect(CurrentLabel.LabelSize), CurrentLabel.LabelInfo.BackgroundColor, CurrentLabel);
            _printableAreaVM = new PrintableAreaViewModel(CurrentLabel);
            Renderer.AddPrintableArea(_printableAreaVM);

            foreach (ILabelObject lo in CurrentLabel.LayoutManager.LabelObjects)
            {
                bool supportsResize = LayoutBehavior.CanObjectBeResized(lo) && !LockedLayout;
                bool supportsMove = LayoutBehavior.CanObjectBeMoved(lo) && !LockedLayout;
                LabelObjectFrameVMs.Add(new LabelObjectFrameViewModel(lo, LayoutBehavior.SupportsSnapLines && EnableSnapping, supportsResize, supportsMove));
            }

            // If the event names an object, only that object's frame is selected. Otherwise, the
            // earlier selection plus the label object service's current objects, matched by name,
            // are reselected by comparing label objects with the new frames.
            if (e.LabelObject != null)
            {
                foreach (LabelObjectFrameViewModel lof in LabelObjectFrameVMs)
                {
                    if (lof.LabelObject.Equals(e.LabelObject))
                    {
                        lof.SetState(EFrameState.Active, false);
                    }
                }
            }
            else
            {
                foreach (ILabelObject lo in LabelObjectService.CurrentLabelObjects)
                {
                    LabelObjectFrameViewModel tempLOF = LabelObjectFrameVMs.FirstOrDefault(a => a.LabelObject.Name == lo.Name);
                    if (tempLOF != null)
                    {
                        selectedLofs.Add(tempLOF);
                    }
                }

                foreach (LabelObjectFrameViewModel lof in selectedLofs)
                {
                    foreach (LabelObjectFrameViewModel tempLOF in LabelObjectFrameVMs)
                    {
                        if (tempLOF.LabelObject.Equals(lof.LabelObject))
                        {
                            tempLOF.SetState(EFrameState.Active, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds only the label bounds and the printable area; frames are left as they are.
        /// </summary>
        private void LayoutBehavior_RedrawLabelShape(object sender, EventArgs e)
        {
            if (Renderer == null)
            {
                return;
            }

            ResetLabelShape();
            LabelBoundsVM = new LabelFrameViewModel(new DYMORect(CurrentLabel.LabelSize), CurrentLabel.LabelInfo.BackgroundColor, CurrentLabel);
            _printableAreaVM = new PrintableAreaViewModel(CurrentLabel);
            Renderer.AddPrintableArea(_printableAreaVM);
        }

        /// <summary>
        /// Takes the fit zoom level from the renderer and hands it to the zoom service; a renderer
        /// must be set.
        /// </summary>
        private void OnZoomToFit(object obj)
        {
            double delta = Renderer.GetZoomToFitDelta();
            ServiceLocator.Instance.CreateServiceFromInterface<IZoomService>().Value.ZoomLevel = delta;
        }

        /// <summary>
        /// Makes exactly those frames Active whose object names are in the list; names with no
        /// frame are ignored.
        /// </summary>
        private void OnSelectLabelObjects(IEnumerable<string> list)
        {
            DeselectAllLabelObjects();
            foreach (LabelObjectFrameViewModel vm in LabelObjectFrameVMs)
            {
                if (list.Contains(vm.LabelObject.Name))
                {
                    vm.SetState(EFrameState.Active, true);
                }
            }
        }

        #region IDisposable implementation

        private bool Disposed { get; set; }
        /// <summary>
        /// The guard makes repeated calls do nothing. Teardown requires a layout behavior, so a
        /// label must have been assigned. The label's collection handler is removed, so later
        /// changes to the label no longer reach the cleared frames.
        /// </summary>
        public void Dispose()
        {
            if (!Disposed)
            {
                Disposed = true;
                if (_currentLabel != null)
                {
                    _currentLabel.LayoutManager.LabelObjects.CollectionChanged -= LabelObjects_CollectionChanged;
                }
                ResetAllData();
                // Behavior handlers are detached before the behavior is disposed, and the field is
                // then cleared.
                UnSubscribeToBehaviorEvents();
                UnSubscribeToEvents();
                SnapLiner.Dispose();
                LayoutBehavior.Dispose();
                _layoutBehavior = null;
            }
        }

        #endregion         
    }
}
