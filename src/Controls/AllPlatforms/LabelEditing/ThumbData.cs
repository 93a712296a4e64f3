/*
 * Converts a resize thumb's drag offset into a new frame rectangle. OffsetInches filters the
 * stored offset by ResizeType, SizeOffsetInches flips signs for left and top thumbs, and
 * ApplyOffset combines them with ResizeMode and a minimum size.
 */
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.LabelEditing
{
	public class ThumbData
	{
		DYMOPoint _offsetInches;

		public EThumbResizeType ResizeType { get; set; }
		public EResizeMode ResizeMode { get; set; }
		public EThumbLocation Location { get; set; }

		public DYMOPoint OffsetInches
		{
			get
			{
				// The setter stores the full offset and filtering happens on read: XOnly with a
				// stored (0.3, 0.2) returns (0.3, 0), and any type other than Multi or XOnly keeps
				// only Y.
				if (ResizeType == EThumbResizeType.Multi)
				{
					return _offsetInches;
				}
				return ResizeType == EThumbResizeType.XOnly ? new DYMOPoint(_offsetInches.X, 0f) : 
					new DYMOPoint(0f, _offsetInches.Y);
			}
			set
			{
				_offsetInches = value;
			}
		}

		/// <summary>
		/// Dragging a left or top thumb by a positive amount shrinks the frame, so those axes are
		/// negated: a TopLeft offset of (0.1, 0.2) gives (-0.1, -0.2).
		/// </summary>
		public DYMOPoint SizeOffsetInches
		{
			get
			{
				var horizontalSign = 1f;
				var verticalSign = 1f;

				if (Location == EThumbLocation.TopLeft ||
				    Location == EThumbLocation.LeftCenter ||
				    Location == EThumbLocation.BottomLeft)
				{
					horizontalSign = -1f;
				}

				if (Location == EThumbLocation.TopLeft ||
				    Location == EThumbLocation.TopCenter ||
				    Location == EThumbLocation.TopRight)
				{
					verticalSign = -1f;
				}

				return new DYMOPoint(OffsetInches.X*horizontalSign, OffsetInches.Y*verticalSign);
			}
		}

		public DYMORect ApplyOffset(DYMORect rect, DYMOSize minSize)
		{
			var newSize = rect.Size + SizeOffsetInches;
			var newPoint = rect.Location;

			// Below the minimum size the rect is clamped, and position handling below is skipped;
			// left and top thumbs, whose size offsets are negated, still keep the opposite edges put.
			if (newSize.Width < minSize.Width || newSize.Height < minSize.Height)
			{
				if (newSize.Width < minSize.Width)
				{					
					newSize = new DYMOSize(minSize.Width, newSize.Height);
				}

				if (newSize.Height < minSize.Height)
				{
					newSize = new DYMOSize(newSize.Width, minSize.Height);	
				}

				if (ResizeMode == EResizeMode.SizeAndPosition)
				{
					// An axis whose sign was not flipped keeps its left or top edge; a flipped
					// axis anchors the right or bottom edge by backing off the clamped size from
					// it.
					newPoint = new DYMOPoint(SizeOffsetInches.X == OffsetInches.X ? rect.Left : rect.Right - newSize.Width,
						SizeOffsetInches.Y == OffsetInches.Y ? rect.Top : rect.Bottom - newSize.Height);
				}

				return new DYMORect(newPoint, newSize);
			}


			if (ResizeMode == EResizeMode.SizeAndPosition)
			{
				if (Location == EThumbLocation.TopRight)
				{
					newPoint = rect.Location + new DYMOPoint(0f, OffsetInches.Y);
					newSize = rect.Size + new DYMOPoint(OffsetInches.X, -OffsetInches.Y);

				}
				else if (Location == EThumbLocation.BottomLeft)
				{
					newPoint = rect.Location + new DYMOPoint(OffsetInches.X, 0f);
					newSize = rect.Size + new DYMOPoint(-OffsetInches.X, OffsetInches.Y);

				}
				else
				{
					// Example: TopLeft, rect at (1, 1) sized (2, 1), offset (0.5, 0.25) gives
					// location (1.5, 1.25) and size (1.5, 0.75), so the bottom-right corner stays
					// at (3, 2).
					newPoint = rect.Location + OffsetInches;
					newSize = rect.Size - OffsetInches;
				}
			}

			// In any other ResizeMode the location is unchanged and the size from SizeOffsetInches
			// is used.
			return new DYMORect(newPoint, newSize);
		}

		

	}
}
