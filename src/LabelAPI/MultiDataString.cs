using System.Collections.Generic;
using System.Linq;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Data made of parts, each plain text or a column mapping, in order.
    /// </summary>
    public class MultiDataString : DataString
    {
        public MultiDataString()
            : base(string.Empty)
        {
            Items = new List<DataString>();
        }

        public List<DataString> Items { get; private set; }

        public void AddMapping(string columnName)
        {
            Items.Add(new MappableDataString(columnName));
        }

        /// <summary>
        /// A deep clone: every part is cloned too.
        /// </summary>
        public override object Clone()
        {
            MultiDataString clone = (MultiDataString)base.Clone();
            clone.Items = Items.Select(item => (DataString)item.Clone()).ToList();
            return clone;
        }
    }
}
