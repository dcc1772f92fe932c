/*
 * Carries one workflow activity state record to event handlers; only the constructor sets it.
 */
using System;
using System.Activities.Tracking;

namespace Infrastructure.Workflow
{
    public class ActivityStateRecordArgs : EventArgs
    {
        public ActivityStateRecordArgs(ActivityStateRecord record)
        {
            Record = record;
        }

        public ActivityStateRecord Record { get; private set;}
    }
}
