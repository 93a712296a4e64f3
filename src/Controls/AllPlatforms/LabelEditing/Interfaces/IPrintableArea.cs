/*
 * Declares a label frame type that adds no members to ILabelFrame.
 */
using System;

namespace DYMO.Controls.AllPlatforms.LabelEditing.Interfaces
{
    public interface IPrintableArea : ILabelFrame
    {
    }
}
