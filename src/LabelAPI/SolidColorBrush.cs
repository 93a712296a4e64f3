namespace DYMO.LabelAPI
{
    /// <summary>
    /// A brush of one plain colour.
    /// </summary>
    public class SolidColorBrush : IDYMOBrush
    {
        public SolidColorBrush(DYMOColor color)
        {
            Color = color;
        }

        public DYMOColor Color { get; private set; }
    }
}
