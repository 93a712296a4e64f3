using System;

namespace DYMO.LabelAPI
{
    public static class MoveRequestHelper
    {
        /// <summary>
        /// The proposed rect, same size, shifted just enough to lie inside bounds. A rect larger
        /// than bounds keeps its left or top edge on the bounds.
        /// </summary>
        public static DYMORect PrintableAreaRestrictedMoveRequest(DYMORect proposedLocation, DYMORect bounds)
        {
            float left = Math.Max(bounds.Left, Math.Min(proposedLocation.Left, bounds.Right - proposedLocation.Size.Width));
            float top = Math.Max(bounds.Top, Math.Min(proposedLocation.Top, bounds.Bottom - proposedLocation.Size.Height));
            return new DYMORect(new DYMOPoint(left, top), proposedLocation.Size);
        }
    }
}
