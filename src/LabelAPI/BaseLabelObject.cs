using System;
using System.Threading;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.LabelAPI
{
    /// <summary>
    /// Name, layout and content notification shared by all label objects. An object made without
    /// a name gets one of its kind and a number, unique in this process.
    /// </summary>
    public abstract class BaseLabelObject : ILabelObject
    {
        private static int _createdCount;

        protected BaseLabelObject(string name)
        {
            Name = name ?? GetType().Name + Interlocked.Increment(ref _createdCount);
            Layout = new ObjectLayout();
        }

        public event EventHandler<LabelObjectContentChangedEventArgs> ContentChanged;

        public string Name { get; private set; }

        public ObjectLayout Layout { get; private set; }

        protected void OnContentChanged()
        {
            if (ContentChanged != null)
            {
                ContentChanged(this, new LabelObjectContentChangedEventArgs());
            }
        }
    }
}
