/*
 * Describes, for one frame rectangle, the lines other objects can snap to, edges and centres, each
 * as a SnapRectHolder. SnapperResponder calls SnapDetails on both the moving frame and its own
 * frame and compares holders of the same direction.
 */
using System.Collections.Generic;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public static class SnapRectCalcs
	{
		/// <summary>
		/// Line objects get a subset chosen by LineType; every other entity, including one that is
		/// not a LabelObjectFrameViewModel and so has no label object, gets all six lines. A line
		/// whose type is neither Normal nor Rotated gets an empty list.
		/// </summary>
		public static List<SnapRectHolder> SnapDetails(
			this DYMORect rect,
			LabelEntityViewModel VM)
		{
			ILabelObject labelObj = null;
			var loVM = VM as LabelObjectFrameViewModel;
			if (loVM != null)
			{
				labelObj = loVM.LabelObject;
			}

			var holders = new List<SnapRectHolder>();


			// Half-edge vectors give each line's extent from its mid point: for a rect from (0, 0)
			// to (2, 1), deltaRight is (1, 0) and deltaBottom (0, 0.5). X lines run vertically and
			// take deltaBottom; Y lines take deltaRight.
			var deltaRight = (rect.TopRight - rect.TopLeft)*0.5f;
			var deltaBottom = (rect.BottomRight - rect.TopRight)*0.5f;

			if (labelObj is ILineObject)
			{
				// Normal lines offer left, centre and right X lines but only the centre Y line.
				if (((ILineObject)labelObj).LineType == ELineType.Normal)
				{
					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.X,
						Location = rect.Left,
						SnapLine = ESnapLine.Left,
						EndPoint = new DYMOPoint(rect.Left, rect.Center.Y),
						EndPointDelta = deltaBottom
					});

					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.X,
						Location = rect.Center.X,
						SnapLine = ESnapLine.CenterH,
						EndPoint = rect.Center,
						EndPointDelta = deltaBottom

					});
					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.X,
						Location = rect.Right,
						SnapLine = ESnapLine.Right,
						EndPoint = new DYMOPoint(rect.Right, rect.Center.Y),
						EndPointDelta = deltaBottom
					});


					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.Y,
						Location = rect.Center.Y,
						SnapLine = ESnapLine.CenterV,
						EndPoint = rect.Center,
						EndPointDelta = deltaRight
					});
				}
				else if (((ILineObject)labelObj).LineType == ELineType.Rotated)
				{
					// Rotated lines offer only the centre X line plus top, centre and bottom Y
					// lines.
					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.X,
						Location = rect.Center.X,
						SnapLine = ESnapLine.CenterH,
						EndPoint = rect.Center,
						EndPointDelta = deltaBottom
					});


					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.Y,
						Location = rect.Top,
						SnapLine = ESnapLine.Top,
						EndPoint = new DYMOPoint(rect.Center.X, rect.Top),
						EndPointDelta = deltaRight
					});
					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.Y,
						Location = rect.Center.Y,
						SnapLine = ESnapLine.CenterV,
						EndPoint = rect.Center,
						EndPointDelta = deltaRight
					});

					holders.Add(new SnapRectHolder
					{
						SnapDirection = ESnapDirection.Y,
						Location = rect.Bottom,
						SnapLine = ESnapLine.Bottom,
						EndPoint = new DYMOPoint(rect.Center.X, rect.Bottom),
						EndPointDelta = deltaRight
					});
				}
					
			}
			else
			{
				// Any other object offers both edges and the centre on each axis.
				holders.Add(new SnapRectHolder
				{
					SnapDirection = ESnapDirection.X,
					Location = rect.Left,
					SnapLine = ESnapLine.Left,
					EndPoint = new DYMOPoint(rect.Left, rect.Center.Y),
					EndPointDelta = deltaBottom
				});

				holders.Add(new SnapRectHolder
				{
					SnapDirection = ESnapDirection.X,
					Location = rect.Center.X,
					SnapLine = ESnapLine.CenterH,
					EndPoint = rect.Center,
					EndPointDelta = deltaBottom

				});
				holders.Add(new SnapRectHolder
				{
					SnapDirection = ESnapDirection.X,
					Location = rect.Right,
					SnapLine = ESnapLine.Right,
					EndPoint = new DYMOPoint(rect.Right, rect.Center.Y),
					EndPointDelta = deltaBottom
				});

				holders.Add(new SnapRectHolder
				{
					SnapDirection = ESnapDirection.Y,
					Location = rect.Top,
					SnapLine = ESnapLine.Top,
					EndPoint = new DYMOPoint(rect.Center.X, rect.Top),
					EndPointDelta = deltaRight
				});
				holders.Add(new SnapRectHolder
				{
					SnapDirection = ESnapDirection.Y,
					Location = rect.Center.Y,
					SnapLine = ESnapLine.CenterV,
					EndPoint = rect.Center,
					EndPointDelta = deltaRight
				});

				holders.Add(new SnapRectHolder
				{
					SnapDirection = ESnapDirection.Y,
					Location = rect.Bottom,
					SnapLine = ESnapLine.Bottom,
					EndPoint = new DYMOPoint(rect.Center.X, rect.Bottom),
					EndPointDelta = deltaRight
				});
			}

			return holders;
		}
	}


	/// <summary>
	/// One snap line: Location is its coordinate on the SnapDirection axis, EndPoint the mid point
	/// of the matching edge or the centre, and EndPointDelta the half-edge vector from that point.
	/// </summary>
	public class SnapRectHolder
	{
		public ESnapDirection SnapDirection { get; set; }
		public float Location { get; set; }
		public ESnapLine SnapLine { get; set; }
		public DYMOPoint EndPoint { get; set; }
		public DYMOPoint EndPointDelta { get; set; }
	}
}
