namespace DYMO.LabelAPI
{
    /// <summary>
    /// Where a label object sits and how large it is, in inches. The layout managers set the
    /// location and size; the object never gets smaller than MinSize through them.
    /// </summary>
    public class ObjectLayout
    {
        public DYMOPoint Location { get; set; }

        public DYMOSize Size { get; set; }

        public DYMOSize MinSize { get; set; }

        public DYMORect Rect
        {
            get { return new DYMORect(Location, Size); }
        }
    }
}
