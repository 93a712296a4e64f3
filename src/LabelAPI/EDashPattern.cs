namespace DYMO.LabelAPI
{
    /// <summary>
    /// How a border line is drawn.
    /// </summary>
    public enum EDashPattern
    {
        Solid,
        Dash,
        Dot
    }
}
