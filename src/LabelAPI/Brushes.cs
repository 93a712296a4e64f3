namespace DYMO.LabelAPI
{
    /// <summary>
    /// Shared brushes of the common colours.
    /// </summary>
    public static class Brushes
    {
        private static readonly IDYMOBrush _black = new SolidColorBrush(new DYMOColor(255, 0, 0, 0));

        public static IDYMOBrush Black
        {
            get { return _black; }
        }
    }
}
