/*
 * Holds sizes of labels, layout bounds and objects; Label.MoveLayoutEdge changes a size by adding
 * a point with only one nonzero component, so just the width or the height moves.
 */
namespace DYMO.LabelAPI
{
    /// <summary>
    /// A width and height in inches. Adding or subtracting a point changes each side by that
    /// point's component.
    /// </summary>
    public struct DYMOSize
    {
        public DYMOSize(float width, float height)
        {
            Width = width;
            Height = height;
        }

        public float Width { get; private set; }

        public float Height { get; private set; }

        public static DYMOSize operator +(DYMOSize size, DYMOPoint change)
        {
            return new DYMOSize(size.Width + change.X, size.Height + change.Y);
        }

        public static DYMOSize operator -(DYMOSize size, DYMOPoint change)
        {
            return new DYMOSize(size.Width - change.X, size.Height - change.Y);
        }

        public override bool Equals(object obj)
        {
            // Compares both sides exactly, with no tolerance; ContinuousLayoutManager relies on
            // this to tell whether the tape's length changed before reporting it.
            return obj is DYMOSize && ((DYMOSize)obj).Width == Width && ((DYMOSize)obj).Height == Height;
        }

        public override int GetHashCode()
        {
            return Width.GetHashCode() ^ (Height.GetHashCode() * 31);
        }
    }
}
