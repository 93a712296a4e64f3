/*
 * Declares the event that reports a frame view model's new state, its sender and whether several
 * frames are selected.
 */
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
	public class FrameStateChangedEvent : DYMOEvent<FrameStateChangedPayLoad>
	{
	}

	public class FrameStateChangedPayLoad
	{
		public bool MultiSelect { get; set; }
		public LabelObjectFrameViewModel Sender { get; set; }
		public EFrameState State { get; set; }
	}
}
