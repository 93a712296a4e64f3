namespace DYMO.LabelAPI
{
    /// <summary>
    /// What text and borders are painted with.
    /// </summary>
    public interface IDYMOBrush
    {
        DYMOColor Color { get; }
    }
}
