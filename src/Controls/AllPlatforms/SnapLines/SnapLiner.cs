/*
 * Listens for snap responses and decides which guide lines the Renderer draws. Per axis it
 * remembers the closest non-edge line shown, replaces it when a closer one arrives, and forgets
 * everything on a ClearAll payload.
 */
using System;
using System.Linq;
using DYMO.Controls.AllPlatforms.LabelEditing.Interfaces;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI.Interfaces;
using DYMO.CrossPlatform.Common;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class SnapLiner : IDisposable
	{
		/// <summary>
		/// Subscribes at construction, so Renderer must be assigned before the first response
		/// arrives.
		/// </summary>
		public SnapLiner()
		{
			SnapResponseTicket = EventService.GetEvent<SnapResponseEvent>().Subscribe(OnSnapResponse);
		}


		SnapLineViewModel BestHSnapLine { get; set;}
		SnapLineViewModel BestVSnapLine { get; set;}


		void OnSnapResponse(SnapResponsePayload payload)
		{
			if (payload.ClearAll)
			{
				Renderer.ClearAllSnapLines();
				
				BestHSnapLine = null;
				BestVSnapLine = null;

				return;
			}

			var snapLineViewModel = new SnapLineViewModel(payload);


			if (LineShouldBeDrawn(snapLineViewModel))
			{
				Renderer.AddSnapLine(snapLineViewModel);
			}
		}

		/// <summary>
		/// Label-edge lines are always drawn and never tracked. A snap in X is a vertical line,
		/// hence BestVSnapLine. Example: a tracked offset of 0.03 and a new one of -0.02 draws the
		/// new line and removes the old; an equal magnitude is not drawn.
		/// </summary>
		bool LineShouldBeDrawn(SnapLineViewModel snapLine)
		{
			if (snapLine.Payload.IsLabelEdge)
			{
				return true;
			}

			var lineShouldBeDrawn = false;

			SnapLineViewModel bestSnapLine = BestHSnapLine;
			if (snapLine.Payload.SnapDirection == ESnapDirection.X)
			{
				bestSnapLine = BestVSnapLine;
			}

			if(bestSnapLine == null)
			{
				lineShouldBeDrawn = true;
			}
			else if (Math.Abs(snapLine.Payload.OffsetInches) < Math.Abs(bestSnapLine.Payload.OffsetInches))
			{

				lineShouldBeDrawn = true;
				Renderer.RemoveSnapLine(bestSnapLine);
			}

			if (lineShouldBeDrawn)
			{
				if (snapLine.Payload.SnapDirection == ESnapDirection.X)
				{
					BestVSnapLine = snapLine;
				}
				else
				{
					BestHSnapLine = snapLine;
				}
			}
			return lineShouldBeDrawn;
		}


		object SnapResponseTicket { get; set;}
		public ISnapLineOwner Renderer { get; set; }

		private IDYMOEventService _eventService;
		private IDYMOEventService EventService
		{
			get
			{
				if (_eventService == null)
				{
					_eventService = ServiceLocator.Instance.CreateServiceFromInterface<IDYMOEventService>().Value;
				}
				return _eventService;
			}
		}

		/// <summary>
		/// Unsubscribes once; the cleared ticket makes repeat calls do nothing.
		/// </summary>
		public void Dispose()
		{
			if (SnapResponseTicket != null)
			{
				EventService.GetEvent<SnapResponseEvent>().Unsubscribe(SnapResponseTicket);
				SnapResponseTicket = null;
			}
		}



	}
}
