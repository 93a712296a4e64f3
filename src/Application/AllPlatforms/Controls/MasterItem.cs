/*
 * Holds a named entry with untyped items, an enabled flag, and an optional command with its
 * parameter.
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Input;

namespace DYMO.Application.AllPlatforms.Controls
{
    public class MasterItem
    {
        public string Name { get; private set; }
        public bool IsEnabled { get; set; }
        public virtual IEnumerable Items { get; private set; }
        public ICommand Command { get; set; }
        public object CommandParameter { get; set; }

        public MasterItem() { }

        /// <summary>
        /// Name and Items are assigned only here, so the parameterless constructor leaves both
        /// unset.
        /// </summary>
        public MasterItem(string name, IEnumerable items)
        {
            Name = name;
            Items = items;
        }
    }
}
