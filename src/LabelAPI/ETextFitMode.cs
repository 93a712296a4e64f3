namespace DYMO.LabelAPI
{
    /// <summary>
    /// How text fills its object.
    /// </summary>
    public enum ETextFitMode
    {
        ScaleToFit
    }
}
