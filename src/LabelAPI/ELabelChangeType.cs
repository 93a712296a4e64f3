namespace DYMO.LabelAPI
{
    /// <summary>
    /// What a label reports through LabelChanged.
    /// </summary>
    public enum ELabelChangeType
    {
        LabelObjectAdded,
        LabelObjectDeleted,
        LabelObjectShapeChanged,
        LabelObjectContentChanged,
        ContinuousLabelLengthChanged
    }
}
