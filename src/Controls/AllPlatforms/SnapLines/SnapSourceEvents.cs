/*
 * Declares the snap source and response events and the payload a moving or resizing frame
 * publishes; SourceRect reads the frame's current location each time.
 */
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Services.ServiceImplementations.EventService;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class SnapSourcePayload
	{
		public EMoveType EMoveType { get; set; }
		public LabelObjectFrameViewModel Source { get; set; }

		public DYMORect SourceRect
		{
			get { return Source.FrameLocationInches; }
		}

		public ThumbData ThumbData { get; set; }
	}


	public class SnapSourceEvent : DYMOEvent<SnapSourcePayload>
	{
	}


	public class SnapResponseEvent : DYMOEvent<SnapResponsePayload>
	{
	}
}
