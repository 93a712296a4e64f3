/*
 * Shared base for the snap classes: it looks up the event service, caches the snap source and
 * response events, and holds subscription tickets and the owning entity.
 */
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class BaseSnapClass
	{
		/// <summary>
		/// Resolved through the service locator on every access; only the two events below are
		/// cached.
		/// </summary>
		protected IDYMOEventService EventService
		{
			get
			{
				return ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value;
			}
		}


		private SnapResponseEvent _snapResponseEvent;
		protected SnapResponseEvent SnapResponseEvent
		{
			get
			{
				if (_snapResponseEvent == null)
				{
					_snapResponseEvent = EventService.GetEvent<SnapResponseEvent>();
				}
				return _snapResponseEvent;
			}
		}

		private SnapSourceEvent _snapSourceEvent;
		protected SnapSourceEvent SnapSourceEvent
		{
			get
			{
				if (_snapSourceEvent == null)
				{
					_snapSourceEvent = EventService.GetEvent<SnapSourceEvent>();
				}
				return _snapSourceEvent;
			}
		}
		protected object SnapSourceEventTicket
		{
			get;set;}

		protected object SnapResponseEventTicket
		{
			get; set;
		}

		protected LabelEntityViewModel Parent
		{
			get;
			set;
		}

		/// <summary>
		/// Reads Parent's current frame, so Parent must be set before this is used.
		/// </summary>
		protected DYMORect ParentSizeInches
		{
			get
			{
				return Parent.FrameLocationInches;
			}
		}



	}
}
