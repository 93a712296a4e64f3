/*
 * An immutable rectangle held as a top-left Location and a Size. Every edge, corner and the centre
 * are derived from these two on each read, so moving by an offset keeps the size. Equality,
 * hashing and containment all go through the same Location and Size, so equal rectangles hash
 * alike.
 */
namespace DYMO.LabelAPI
{
    /// <summary>
    /// An immutable rectangle in inches, compared by value. Y grows downwards, so Top is the
    /// smaller Y.
    /// </summary>
    public class DYMORect
    {
        public DYMORect(DYMOPoint location, DYMOSize size)
        {
            Location = location;
            Size = size;
        }

        /// <summary>
        /// A default DYMOPoint is (0, 0), so this rectangle sits at the origin.
        /// </summary>
        public DYMORect(DYMOSize size)
            : this(new DYMOPoint(), size)
        {
        }

        public DYMOPoint Location { get; private set; }

        public DYMOSize Size { get; private set; }

        public float Left
        {
            get { return Location.X; }
        }

        public float Top
        {
            get { return Location.Y; }
        }

        public float Right
        {
            get { return Location.X + Size.Width; }
        }

        public float Bottom
        {
            get { return Location.Y + Size.Height; }
        }

        public DYMOPoint Center
        {
            // Adds half the size to the top-left: at (1, 2) with size 4 x 2 the centre is (3, 3).
            get { return new DYMOPoint(Left + Size.Width / 2f, Top + Size.Height / 2f); }
        }

        public DYMOPoint TopLeft
        {
            get { return Location; }
        }

        public DYMOPoint TopRight
        {
            get { return new DYMOPoint(Right, Top); }
        }

        public DYMOPoint BottomRight
        {
            get { return new DYMOPoint(Right, Bottom); }
        }

        /// <summary>
        /// True only for a positive width and height.
        /// </summary>
        public bool IsValid
        {
            get { return Size.Width > 0f && Size.Height > 0f; }
        }

        /// <summary>
        /// Edges count as inside.
        /// </summary>
        public bool Contains(DYMOPoint point)
        {
            return point.X >= Left && point.X <= Right && point.Y >= Top && point.Y <= Bottom;
        }

        public bool Contains(DYMORect rect)
        {
            // A rectangle sharing edges still counts as inside, so two equal rectangles contain
            // each other.
            return rect.Left >= Left && rect.Right <= Right && rect.Top >= Top && rect.Bottom <= Bottom;
        }

        /// <summary>
        /// The same rectangle moved by the offset.
        /// </summary>
        public static DYMORect operator +(DYMORect rect, DYMOPoint offset)
        {
            // Only the location shifts: (1, 1) with size 2 x 1, plus (0.5, 0), gives (1.5, 1) with
            // size 2 x 1.
            return new DYMORect(rect.Location + offset, rect.Size);
        }

        public override bool Equals(object obj)
        {
            DYMORect other = obj as DYMORect;
            // A null or a non-DYMORect argument gives false, since 'as' yields null for the wrong
            // type.
            return other != null && Location.Equals(other.Location) && Size.Equals(other.Size);
        }

        public override int GetHashCode()
        {
            return Location.GetHashCode() ^ Size.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}) {2} x {3}", Left, Top, Size.Width, Size.Height);
        }
    }
}
