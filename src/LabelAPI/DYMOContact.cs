namespace DYMO.LabelAPI
{
    /// <summary>
    /// A contact read from an address book; the platform's contacts helper fills it.
    /// </summary>
    public class DYMOContact
    {
    }
}
