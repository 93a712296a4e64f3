/*
 * Carry the payload of a behavior's rebuild request, which is one object or null, and of its
 * redraw request, which is a collection of objects.
 */
using System;
using DYMO.CrossPlatform.Common.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public class RecreateEventArgs : EventArgs
    {
        public ILabelObject LabelObject { get; set; }
    }

    public class RedrawEventArgs : EventArgs
    {
        public IEnumerableCollection<ILabelObject> LabelObjects { get; set; }
    }
}
