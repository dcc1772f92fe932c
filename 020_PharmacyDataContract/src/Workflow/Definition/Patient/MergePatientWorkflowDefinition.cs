/*
 * Describes merging two patients identified by Guid. A source id and a destination id are its only
 * parameters, and it declares no data requests. Two milestones are registered: Communication at
 * Modification and MergePatient at Running.
 */
using System;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
	public class MergePatientWorkflowDefinition : EmptyWorkflowDefinition
	{
		public const string MergePatientActivityName = "MergePatient";

		public const string CommunicationActivityName = "Communication";

		public const string PatientSourceUniqueIdParameter = "PatientSourceUniqueId";

		public const string PatientDestinationUniqueIdParameter = "PatientDestinationUniqueId";

		public const string MergedPatientOutParameter = "MergedPatient";

		public override WorkflowType Type
		{
			get { return WorkflowType.MergePatient; }
		}

		public MergePatientWorkflowDefinition()
		{
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			// This is the only milestone here at Running rather than Modification. The unmerge
			// definition uses the same pairing.
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = MergePatientActivityName,
				SupportedMilestone = MilestoneState.Running,
			});
			
			// Both ids are typed Guid and stored under separate keys. This definition sets no rule
			// relating the two.
			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientSourceUniqueIdParameter,
				ValueType = typeof(Guid)
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientDestinationUniqueIdParameter,
				ValueType = typeof(Guid)
			});
		}

		public override string WorkflowName
		{
			get { return "MergePatientService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}
	}
}
