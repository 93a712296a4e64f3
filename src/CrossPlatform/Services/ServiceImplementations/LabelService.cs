/*
 * Holds the current label and the layout lock; only the lock announces changes, through
 * CurrentLabelLockedLayoutChanged.
 */
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Events;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI.Interfaces;

namespace DYMO.CrossPlatform.Services.ServiceImplementations
{
    public class LabelService : ILabelService
    {
        private bool _lockedLayout;

        /// <summary>
        /// A plain property: setting the label publishes nothing.
        /// </summary>
        public ILabel<ILayoutManager> CurrentLabel { get; set; }

        /// <summary>
        /// Every assignment publishes CurrentLabelLockedLayoutChanged with the value.
        /// </summary>
        public bool LockedLayout
        {
            get { return _lockedLayout; }
            set
            {
                // The field is set before publishing, so handlers reading LockedLayout see the new
                // value; setting the same value publishes again.
                _lockedLayout = value;
                ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value
                    .GetEvent<CurrentLabelLockedLayoutChanged>().Publish(value);
            }
        }
    }
}
