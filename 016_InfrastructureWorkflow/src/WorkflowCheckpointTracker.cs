/*
 * Builds a tracking profile that asks for the Closed state of each named checkpoint activity, and
 * prepares one Checkpoint record per definition for the given workflow instance. Initialize must
 * run first; until then Checkpoints returns null, and each later call to Initialize starts over
 * with a new profile and list.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow
{
    public class WorkflowCheckpointTracker: WorkflowTracker
    {
        /// <summary>
        /// Null until Initialize runs; each Initialize call replaces it with a fresh list.
        /// </summary>
        private List<Checkpoint> _checkpoints;

        public List<Checkpoint> Checkpoints
        {
            get
            {
                if (_checkpoints != null)
                {
                    // Hands out a copy of the list, so callers adding or removing entries do not
                    // change the tracker's own list.
                    return new List<Checkpoint>(_checkpoints);
                }
                return null;
            }
        }

        public void Initialize(Guid workflowInstanceId,IEnumerable<CheckpointDefinition> checkPointDefinitions)
        {
            _checkpoints = new List<Checkpoint>();
            
            // Assigning a new profile drops any queries added by an earlier Initialize call.
            TrackingProfile = new TrackingProfile
                                        {
                                            Name = "Checkpoint Tracker"
                                        };
            
            foreach (var checkPointDefinition in checkPointDefinitions)
            {
                // Asking only for Closed means records are requested when the named activity
                // finishes, not when it starts.
                var activityStateQuery = new ActivityStateQuery
                                             {
                                                 ActivityName = checkPointDefinition.ActivityName,
                                                 States = { ActivityStates.Closed }
                                             };
                TrackingProfile.Queries.Add(activityStateQuery);

                // A name listed twice yields two queries and two checkpoints.
                _checkpoints.Add(new Checkpoint()
                                            {
                                                 ActivityName = checkPointDefinition.ActivityName, 
                                                 WorkflowInstanceId = workflowInstanceId
                                            });
            }
        }
    }
}
