namespace DYMO.LabelAPI.Interfaces
{
    /// <summary>
    /// Any kind of barcode.
    /// </summary>
    public interface IBaseBarcodeObject : ILabelObject
    {
    }
}
