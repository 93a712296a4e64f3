/*
 * Adds LineType to the base object; setting it raises no content change.
 */
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    public class LineObject : BaseLabelObject, ILineObject
    {
        public LineObject(string name = null)
            : base(name)
        {
        }

        public ELineType LineType { get; set; }
    }
}
