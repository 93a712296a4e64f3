/*
 * An immutable pair of coordinates with component-wise addition, subtraction and scaling. DYMORect
 * takes its location and its moves from it. Equality compares both coordinates exactly, with no
 * tolerance.
 */
namespace DYMO.LabelAPI
{
    /// <summary>
    /// A point or an offset in inches. Compared by value.
    /// </summary>
    public struct DYMOPoint
    {
        public DYMOPoint(float x, float y)
        {
            X = x;
            Y = y;
        }

        public float X { get; private set; }

        public float Y { get; private set; }

        public static DYMOPoint operator +(DYMOPoint a, DYMOPoint b)
        {
            return new DYMOPoint(a.X + b.X, a.Y + b.Y);
        }

        public static DYMOPoint operator -(DYMOPoint a, DYMOPoint b)
        {
            return new DYMOPoint(a.X - b.X, a.Y - b.Y);
        }

        public static DYMOPoint operator *(DYMOPoint point, float factor)
        {
            return new DYMOPoint(point.X * factor, point.Y * factor);
        }

        public override bool Equals(object obj)
        {
            return obj is DYMOPoint && ((DYMOPoint)obj).X == X && ((DYMOPoint)obj).Y == Y;
        }

        public override int GetHashCode()
        {
            // Multiplying Y's hash by 31 usually keeps swapped points such as (1, 2) and (2, 1)
            // from colliding, as a plain symmetric XOR always would.
            return X.GetHashCode() ^ (Y.GetHashCode() * 31);
        }
    }
}
