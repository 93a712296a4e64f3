using System;
using System.Collections.Generic;
using System.Linq;
using DYMO.CrossPlatform.Common.MVVM;
using DYMO.Controls.AllPlatforms.SnapLines;
using DYMO.LabelAPI;

namespace DYMO.Controls.AllPlatforms.LabelEditing.ViewModels
{
    /// <summary>
    /// A snap guide line between the source frame and the responder frame, laid along the snap axis
    /// at the responder's coordinate.
    /// </summary>
    public class SnapLineViewModel : BaseViewModel
    {
        public SnapLineViewModel(SnapResponsePayload payload)
        {
            Payload = payload;
            DetermineEndPoints();
        }

        public SnapResponsePayload Payload { get; set; }

        public DYMOPoint Point1 { get; private set; }

        public DYMOPoint Point2 { get; private set; }

        /// <summary>
        /// The line runs from the smallest coordinate among the four delta-widened end points and
        /// is as long as the gap between source and responder plus both deltas. For example, in Y
        /// mode, a source at x 1 and a responder at x 3 with deltas 0.5 and 0.25 give a start of
        /// 0.5 and a length of 2.75, so the line ends at 3.25.
        /// </summary>
        private void DetermineEndPoints()
        {
            DYMOPoint responder = Payload.ResponderEndPoint;
            DYMOPoint source = Payload.SourceEndPoint;
            List<DYMOPoint> points = new List<DYMOPoint> { source + Payload.SourceEndPointDelta, source - Payload.SourceEndPointDelta,
                                                           responder + Payload.ResponderEndPointDelta, responder - Payload.ResponderEndPointDelta };

            if (this.Payload.SnapDirection == ESnapDirection.Y)
            {
                // The offset shifts only the gap calculation. The end points in points were
                // collected before this shift.
                source += new DYMOPoint(0, Payload.OffsetInches);
                float deltaX = (Math.Abs((source - responder).X) + Payload.SourceEndPointDelta.X + Payload.ResponderEndPointDelta.X);
                float offsetX = points.Min(a => a.X);

                Point1 = new DYMOPoint(offsetX, responder.Y);
                Point2 = new DYMOPoint(offsetX + deltaX, responder.Y);
            }
            else
            {
                source += new DYMOPoint(Payload.OffsetInches, 0);
                float deltaY = (Math.Abs((source - responder).Y) + Payload.SourceEndPointDelta.Y + Payload.ResponderEndPointDelta.Y);
                float offsetY = points.Min(a => a.Y);

                Point1 = new DYMOPoint(responder.X, offsetY);
                Point2 = new DYMOPoint(responder.X, offsetY + deltaY);
            }
        }

        public override bool Equals(object obj)
        {
            SnapLineViewModel lvm = obj as SnapLineViewModel;
            if (lvm != null && this.Payload.Equals(lvm.Payload))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The base hash is kept, so two instances that are Equal by payload can still hash
        /// differently in hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
