namespace DYMO.LabelAPI
{
    /// <summary>
    /// An ARGB colour, such as a label's background.
    /// </summary>
    public struct DYMOColor
    {
        public DYMOColor(byte a, byte r, byte g, byte b)
        {
            A = a;
            R = r;
            G = g;
            B = b;
        }

        public byte A { get; private set; }

        public byte R { get; private set; }

        public byte G { get; private set; }

        public byte B { get; private set; }
    }
}
