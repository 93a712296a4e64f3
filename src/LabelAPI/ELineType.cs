namespace DYMO.LabelAPI
{
    /// <summary>
    /// A normal line runs across the label, a rotated one up and down.
    /// </summary>
    public enum ELineType
    {
        Normal,
        Rotated
    }
}
