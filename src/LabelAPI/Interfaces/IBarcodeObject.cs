/*
 * A barcode whose content is a DataString: plain, mapped or multipart.
 */
namespace DYMO.LabelAPI.Interfaces
{
    public interface IBarcodeObject : IBaseBarcodeObject
    {
        DataString Data { get; set; }
    }
}
