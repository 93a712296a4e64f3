/*
 * Collects snap responses into a shared collection and applies the closest one per axis to the
 * moving frame. OnSnapResponse fills the collection; DoMoveSnap or DoResizeSnap turns it into a
 * move offset or a new rectangle and then clears it.
 */
using System;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class SnapResponseResponder : BaseSnapClass, IDisposable
	{
		public SnapResponseResponder(LabelEntityViewModel parent,
			EnumerableCollection<SnapResponsePayload> snapResponses) 
		{
			Parent = parent;
			SnapResponses = snapResponses;


			SnapResponseEventTicket = SnapResponseEvent.Subscribe(OnSnapResponse);
		}

		/// <summary>
		/// Responses published by this entity itself are skipped, as are clear signals.
		/// </summary>
		void OnSnapResponse(SnapResponsePayload payload)
		{
			if (payload.Responder == Parent)
			{
				return;
			}
			if (payload.ClearAll)
			{
				return;
				
			}

			SnapResponses.Add(payload);
		}


		public void DoMoveSnap(Action<DYMOPoint, bool> actionMove)
		{
			if (SnapResponses.Count<=0)
			{
				return;
			}

			// Per axis the smallest-magnitude offset wins and keeps its sign: X offsets 0.04 and
			// -0.01 give x = -0.01; an axis with no response stays 0.
			var x = 0f;
			var y = 0f;
			var xSnaps = SnapResponses.Where(a => a.SnapDirection == ESnapDirection.X);
			if (xSnaps.Count() > 0)
			{
				x = xSnaps.Min().OffsetInches;
			}

			var ySnaps = SnapResponses.Where(a => a.SnapDirection == ESnapDirection.Y);
			if (ySnaps.Count() > 0)
			{
				y = ySnaps.Min().OffsetInches;
			}

			actionMove(new DYMOPoint(x, y), true);
			// If the same collection was handed to a SnapperSource, this Clear raises its Reset
			// handler.
			SnapResponses.Clear();
		}

		/// <summary>
		/// Unlike DoMoveSnap, this runs even with no responses and then applies a zero offset.
		/// Parent must be a LabelObjectFrameViewModel for the casts below.
		/// </summary>
		public void DoResizeSnap(Action<DYMORect, bool> actionResize, EThumbLocation thumbLoc)
		{
			var x = 0f;
			var y = 0f;
			var xSnaps = SnapResponses.Where(a => a.SnapDirection == ESnapDirection.X);
			if (xSnaps.Count() > 0)
			{
				x = xSnaps.Min().OffsetInches;
			}

			var ySnaps = SnapResponses.Where(a => a.SnapDirection == ESnapDirection.Y);
			if (ySnaps.Count() > 0)
			{
				y = ySnaps.Min().OffsetInches;
			}
			

			var currentRect = ((LabelObjectFrameViewModel)Parent).FrameLocationInches;

			var thumb = ((LabelObjectFrameViewModel)Parent).Renderer.FindThumb(thumbLoc);
			// The thumb's offset is set only for this call and reset afterwards, so its sign and
			// ResizeType rules shape the snapped rectangle.
			thumb.OffsetInches = new DYMOPoint(x, y);
			var newRect = thumb.ApplyOffset(currentRect, new DYMOSize());
			thumb.OffsetInches = new DYMOPoint();

			actionResize(newRect,true);
			SnapResponses.Clear();
		}


		EnumerableCollection<SnapResponsePayload> SnapResponses { get; set; }


		public void Dispose()
		{
			if (SnapResponseEventTicket != null)
			{
				SnapResponseEvent.Unsubscribe(SnapResponseEventTicket);
				SnapResponseEventTicket = null;
			}
		}
	}
}
