using System;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations
{
    public class PreferenceService : IPreferenceService
    {
        /// <summary>
        /// A new text object, one inch by half an inch, each time; other kinds are not offered.
        /// </summary>
        public T GetDefaultLabelObject<T>() where T : ILabelObject
        {
            if (!typeof(T).IsAssignableFrom(typeof(TextObject)))
            {
                throw new NotSupportedException("No default object of kind " + typeof(T).Name);
            }

            TextObject textObject = new TextObject();
            textObject.Layout.Size = new DYMOSize(1f, 0.5f);
            textObject.Layout.MinSize = new DYMOSize(0.1f, 0.1f);
            return (T)(ILabelObject)textObject;
        }
    }
}
