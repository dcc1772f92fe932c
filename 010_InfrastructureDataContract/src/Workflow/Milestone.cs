using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// One step of a workflow shown to the user, with its current state.
    /// </summary>
    [DataContract]
    public class Milestone : ICloneable
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public MilestoneState State { get; set; }

        /// <summary>
        /// Gives each milestone of the definition the state of the milestone of the same name
        /// (case ignored) among the states; a milestone with no match keeps its state.
        /// </summary>
        public static void AssignStatesToMilestonesDefinition(IEnumerable<Milestone> milestonesDefinition, IEnumerable<Milestone> milestonesStates)
        {
            if (milestonesDefinition == null || milestonesStates == null)
            {
                return;
            }

            foreach (var milestone in milestonesDefinition)
            {
                var state = milestonesStates.FirstOrDefault(m => m != null && string.Equals(m.Name, milestone.Name, StringComparison.InvariantCultureIgnoreCase));
                if (state != null)
                {
                    milestone.State = state.State;
                }
            }
        }

        public object Clone()
        {
            return new Milestone { Name = Name, State = State };
        }
    }
}
