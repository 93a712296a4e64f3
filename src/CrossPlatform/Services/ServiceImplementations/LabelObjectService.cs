/*
 * Keeps the current selection and announces each newly assigned collection through
 * CurrentLabelObjectsChangedEvent on the shared event service.
 */
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Events;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations
{
    public class LabelObjectService : ILabelObjectService
    {
        /// <summary>
        /// Empty rather than null before the first assignment.
        /// </summary>
        private EnumerableCollection<ILabelObject> _currentLabelObjects = new EnumerableCollection<ILabelObject>();

        /// <summary>
        /// Every assignment publishes CurrentLabelObjectsChangedEvent with the new collection.
        /// </summary>
        public EnumerableCollection<ILabelObject> CurrentLabelObjects
        {
            get { return _currentLabelObjects; }
            set
            {
                // The field is set before publishing, so handlers that read CurrentLabelObjects
                // get the new collection; reassigning the same collection publishes again.
                _currentLabelObjects = value;
                ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value
                    .GetEvent<CurrentLabelObjectsChangedEvent>().Publish(value);
            }
        }
    }
}
