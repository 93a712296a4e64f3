namespace DYMO.LabelAPI
{
    /// <summary>
    /// The label's own look, apart from its objects.
    /// </summary>
    public class LabelInfo
    {
        public DYMOColor BackgroundColor { get; set; }
    }
}
