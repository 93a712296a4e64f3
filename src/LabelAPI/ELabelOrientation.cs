/*
 * Portrait makes growing tape extend rightward; Landscape makes it extend downward.
 */
namespace DYMO.LabelAPI
{
    public enum ELabelOrientation
    {
        Landscape,
        Portrait
    }
}
