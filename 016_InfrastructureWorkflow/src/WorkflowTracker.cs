/*
 * Receives workflow tracking records and republishes only activity state records through an event,
 * wrapping each one in ActivityStateRecordArgs.
 */
using System;
using System.Activities.Tracking;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow
{
    public class WorkflowTracker : TrackingParticipant
    {
        public WorkflowEventHandler<ActivityStateRecordArgs> ActivityStateChangedEvent { get; private set; }
        
        public WorkflowTracker()
        {
            ActivityStateChangedEvent = new WorkflowEventHandler<ActivityStateRecordArgs>();
        }

        protected override void Track(TrackingRecord record, TimeSpan timeout)
        {
            // Other record kinds fail the as-cast and become null, so they are dropped without
            // raising the event.
            var activityStateRecord = record as ActivityStateRecord;
            if (activityStateRecord != null)
            {
                ActivityStateChangedEvent.Raise(this, new ActivityStateRecordArgs(activityStateRecord));
            }
        }
    }
}
