/*
 * Lets an entity answer when another frame announces a move or resize. For each axis it pairs the
 * source's snap lines with its own, finds the closest pair, and publishes a SnapResponsePayload
 * when that pair lies within tolerance. ShouldUse drops source lines a given resize thumb cannot
 * move, and EdgeCheck turns edge matches into exact-only label-edge responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class SnapperResponder : BaseSnapClass, IDisposable
	{
		public SnapperResponder(LabelEntityViewModel viewModel, bool edgeCheck = false)
		{
			SnapSourceEventTicket = SnapSourceEvent.Subscribe(OnSnapSource);

			Parent = viewModel;
			// Default tolerance: a best pair at most 0.05 inch apart is published.
			SnapDeltaInches = 0.05f;
			EdgeCheck = edgeCheck;
		}

		float SnapDeltaInches { get; set; }
		bool EdgeCheck { get; set; }


		/// <summary>
		/// Builds holders for both rectangles and runs X lines against X lines and Y against Y, so
		/// at most one response per axis is published.
		/// </summary>
		void OnSnapSource(SnapSourcePayload payload)
		{
			if (payload.Source == Parent)
			{
				return;
			}

			var sourceHolders = payload.SourceRect.SnapDetails(payload.Source);
			var parentHolders = ParentSizeInches.SnapDetails(Parent);

			FireSnapResponse(
				sourceHolders.Where(a => a.SnapDirection == ESnapDirection.X).ToList(),
				parentHolders.Where(a => a.SnapDirection == ESnapDirection.X).ToList(),
				ESnapDirection.X,
				payload);

			FireSnapResponse(
				sourceHolders.Where(a => a.SnapDirection == ESnapDirection.Y).ToList(),
				parentHolders.Where(a => a.SnapDirection == ESnapDirection.Y).ToList(),
				ESnapDirection.Y,
				payload);
		}

		void FireSnapResponse(List<SnapRectHolder> source, List<SnapRectHolder> target, ESnapDirection snapDirection,
			SnapSourcePayload snapPayload)
		{
			if (snapPayload.Source.Equals(Parent))
			{
				return;
			}

			var payload = new SnapResponsePayload
			{
				Responder = Parent,
				SnapDirection = snapDirection,
				SourceRect = snapPayload.SourceRect
			};
			var bestDelta = float.MaxValue;

			var snapDelta = SnapDeltaInches;

			foreach (var sourceHolder in source)
			{
				if (ShouldUse(sourceHolder, snapPayload))
				{
					foreach (var targetHolder in target)
					{
						// Signed distance from the source line to this entity's line, the shift
						// the source needs to align: source Left at 1.00 and own Right at 1.03
						// give 0.03, within 0.05, so it is published. Strict comparison keeps the
						// first pair among equal distances.
						var distance = targetHolder.Location - sourceHolder.Location;

						if (Math.Abs(distance) < Math.Abs(bestDelta))
						{
							bestDelta = distance;
							payload.SourceSnapLine = sourceHolder.SnapLine;
							payload.ResponderSnapLine = targetHolder.SnapLine;

							payload.OffsetInches = bestDelta;

							payload.ResponderEndPoint = targetHolder.EndPoint;
							payload.ResponderEndPointDelta = targetHolder.EndPointDelta;
							payload.SourceEndPoint = sourceHolder.EndPoint;
							payload.SourceEndPointDelta = sourceHolder.EndPointDelta;


							// With EdgeCheck, a best match on an edge rather than a centre gets
							// zero tolerance, so it is published only when exactly aligned and is
							// flagged as a label edge; the tolerance follows whichever pair is
							// best at the end.
							if (EdgeCheck && targetHolder.SnapLine != ESnapLine.CenterH &&
								targetHolder.SnapLine != ESnapLine.CenterV)
							{
								snapDelta = 0;
								payload.IsLabelEdge = true;
							}
							else
							{
								snapDelta = SnapDeltaInches;
								payload.IsLabelEdge = false;
							}
						}
					}
				}
			}

			// If no source line passed ShouldUse, bestDelta stays float.MaxValue and nothing is
			// published.
			if (Math.Abs(bestDelta) <= snapDelta)
			{
				SnapResponseEvent.Publish(payload);
			}
		}


		/// <summary>
		/// A plain move uses every line. For a resize the thumb decides: a side thumb keeps only
		/// its own edge and centre on its axis, and a corner thumb drops the two opposite edges.
		/// Missing ThumbData or an unlisted location keeps all lines.
		/// </summary>
		private bool ShouldUse(SnapRectHolder holder, SnapSourcePayload sourcePayload)
		{
			if (sourcePayload.EMoveType == EMoveType.Move)
			{
				return true;
			}

			var shouldUse = true;

			if (sourcePayload.ThumbData !=null)
			{
				
				if (sourcePayload.ThumbData.Location == EThumbLocation.RightCenter)
				{
					if ((holder.SnapLine == ESnapLine.Left) ||
						(holder.SnapDirection == ESnapDirection.Y))
					{
						shouldUse = false;
					}
				}

				else if (sourcePayload.ThumbData.Location == EThumbLocation.BottomRight)
				{
					if ((holder.SnapLine == ESnapLine.Left) ||
						(holder.SnapLine == ESnapLine.Top))
					{
						shouldUse = false;
					}
				}

				else if (sourcePayload.ThumbData.Location == EThumbLocation.BottomCenter)
				{
					if ((holder.SnapLine == ESnapLine.Top) ||
						(holder.SnapDirection == ESnapDirection.X))
					{
						shouldUse = false;
					}
				}


				else if (sourcePayload.ThumbData.Location == EThumbLocation.BottomLeft)
				{
					if ((holder.SnapLine == ESnapLine.Right) ||
						(holder.SnapLine == ESnapLine.Top))
					{
						shouldUse = false;
					}
				}

				else if (sourcePayload.ThumbData.Location == EThumbLocation.LeftCenter)
				{
					if ((holder.SnapLine == ESnapLine.Right) ||
						(holder.SnapDirection == ESnapDirection.Y))
					{
						shouldUse = false;
					}
				}

				else if (sourcePayload.ThumbData.Location == EThumbLocation.TopLeft)
				{
					if ((holder.SnapLine == ESnapLine.Right) ||
						(holder.SnapLine == ESnapLine.Bottom))
					{
						shouldUse = false;
					}
				}

				else if (sourcePayload.ThumbData.Location == EThumbLocation.TopCenter)
				{
					if ((holder.SnapLine == ESnapLine.Bottom) ||
						(holder.SnapDirection == ESnapDirection.X))
					{
						shouldUse = false;
					}
				}


				else if (sourcePayload.ThumbData.Location == EThumbLocation.TopRight)
				{
					if ((holder.SnapLine == ESnapLine.Left) ||
						(holder.SnapLine == ESnapLine.Bottom))
					{
						shouldUse = false;
					}
				}
			}
			return shouldUse;
		}

		/// <summary>
		/// Unsubscribes from source events once.
		/// </summary>
		public void Dispose()
		{
			if (SnapSourceEventTicket != null)
			{
				SnapSourceEvent.Unsubscribe(SnapSourceEventTicket);
				SnapSourceEventTicket = null;
			}
		}
	}
}
