/*
 * Carries one snap match from a responding entity back to listeners, or, with ClearAll set, a
 * request to drop every shown line. Matches are ordered by the size of their offset.
 */
using System;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class SnapResponsePayload : IComparable<SnapResponsePayload>
	{
		public LabelEntityViewModel Responder { get; set; }

		/// <summary>
		/// Read from the responder's live frame, unlike SourceRect, which is stored when the
		/// payload is built.
		/// </summary>
		public DYMORect ResponderRectInches
		{
			get { return Responder.FrameLocationInches; }
		}

		public ESnapLine ResponderSnapLine { get; set; }
		public DYMOPoint ResponderEndPoint { get; set; }
		public DYMOPoint ResponderEndPointDelta { get; set; }


		public ESnapLine SourceSnapLine { get; set; }
		public DYMORect SourceRect { get; set; }
		public DYMOPoint SourceEndPoint { get; set; }
		public DYMOPoint SourceEndPointDelta { get; set; }

		public ESnapDirection SnapDirection { get; set; }

		public float OffsetInches { get; set; }

		public bool IsLabelEdge { get; set; }
		public bool ClearAll { get; set; }

		/// <summary>
		/// Compares magnitudes only, so Min() over responses picks -0.02 ahead of 0.03 while the
		/// caller still reads the signed offset.
		/// </summary>
		public int CompareTo(SnapResponsePayload other)
		{
			if (Math.Abs(OffsetInches) < Math.Abs(other.OffsetInches))
			{
				return -1;
			}

			return Math.Abs(OffsetInches) == Math.Abs(other.OffsetInches) ? 0 : 1;
		}

		/// <summary>
		/// Two payloads match on edge flag, offset, responder, both end points, both snap lines and
		/// direction; rects, end-point deltas and ClearAll are not compared. A null argument yields
		/// false.
		/// </summary>
		public override bool Equals(Object obj)
		{	
			var other = (SnapResponsePayload)obj;

			var result = false;

			if (other != null)
				if (this.IsLabelEdge == other.IsLabelEdge)
					if (this.OffsetInches == other.OffsetInches)
						if (this.Responder.Equals(other.Responder))
							if (ResponderEndPoint.Equals(other.ResponderEndPoint))
								if (ResponderSnapLine.Equals(other.ResponderSnapLine))
									if (SnapDirection.Equals(other.SnapDirection))
										if (SourceEndPoint.Equals(other.SourceEndPoint))
											if (SourceSnapLine.Equals(other.SourceSnapLine))
											{
												result = true;
											}
			return result;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
