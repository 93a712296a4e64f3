/*
 * Declares a disposable frame renderer that can be told to redraw itself.
 */
using System;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public interface ILabelFrame : IDisposable
    {
        void Refresh();
    }
}
