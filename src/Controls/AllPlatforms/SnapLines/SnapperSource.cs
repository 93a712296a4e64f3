/*
 * Announces that its frame is moving or resizing. Clearing the shared response collection first
 * raises a Reset, which this class turns into a ClearAll response, so shown snap lines are dropped
 * before the new source event goes out.
 */
using System;
using DYMO.Controls.AllPlatforms.LabelEditing;
using DYMO.Controls.AllPlatforms.LabelEditing.ViewModels;
using DYMO.CrossPlatform.Common;
using DYMO.CrossPlatform.Common.ServiceLocator;
using DYMO.CrossPlatform.Services.Interfaces;
using DYMO.LabelAPI;


namespace DYMO.Controls.AllPlatforms.SnapLines
{
	public class SnapperSource : BaseSnapClass, IDisposable
	{
		private EnumerableCollection<SnapResponsePayload> _snapResponses;
		public SnapperSource(LabelObjectFrameViewModel parent, EnumerableCollection<SnapResponsePayload> snapResponses)
		{
			Parent = parent;
			SnapResponses = snapResponses;
		}


		public void FireSnapEvent( 
			EMoveType move = EMoveType.Move, ThumbData thumbData = null)
		{
			var snapSourcePayload = new SnapSourcePayload
			{
				EMoveType = move,
				Source = (LabelObjectFrameViewModel)Parent,
				ThumbData = thumbData
			};

			// Clearing before publishing keeps responses from a previous step out of the next
			// snap.
			SnapResponses.Clear();

			SnapSourceEvent.Publish(snapSourcePayload);
		}

		private EnumerableCollection<SnapResponsePayload> SnapResponses
		{
			get { return _snapResponses; }
			set { 
				_snapResponses = value;
				_snapResponses.CollectionChanged += _snapResponses_CollectionChanged;
			}
		}

		void _snapResponses_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
			// Only Reset reacts; adding a response publishes nothing.
			if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Reset)
			{
				SnapResponseEvent.Publish(new SnapResponsePayload
				{
					ClearAll = true
				});
			}
		}

		public void Dispose()
		{
			// Detaches the Reset handler, which relies on a collection having been supplied in the
			// constructor.
			_snapResponses.CollectionChanged -= _snapResponses_CollectionChanged;
		}
	}
}
