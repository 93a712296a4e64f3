/*
 * A barcode label object whose data is replaced as a whole, with each replacement reported as a
 * content change.
 */
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    public class BarcodeObject : BaseLabelObject, IBarcodeObject
    {
        private DataString _data;

        public BarcodeObject(string name = null)
            : base(name)
        {
            // Starts empty without raising a content change.
            _data = new DataString(string.Empty);
        }

        /// <summary>
        /// Every assignment is a content change.
        /// </summary>
        public DataString Data
        {
            get { return _data; }
            set
            {
                _data = value;
                OnContentChanged();
            }
        }
    }
}
