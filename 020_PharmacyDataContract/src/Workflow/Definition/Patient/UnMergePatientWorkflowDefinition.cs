/*
 * Describes undoing a patient merge. A single Guid parameter identifies the patient. Two
 * milestones are registered: Communication at Modification and UnMergePatient at Running.
 */
using System;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
	public class UnMergePatientWorkflowDefinition : EmptyWorkflowDefinition
	{
		public const string UnMergePatientActivityName = "UnMergePatient";

		public const string CommunicationActivityName = "Communication";

		/// <summary>
		/// Unlike the merge definition's keys, this string itself ends in "Parameter", so the key
		/// carries that suffix.
		/// </summary>
		public const string PatientUnMergeUniqueIdParameter = "PatientUnMergeUniqueIdParameter";

		public const string PatientUnMergeOutParameter = "PatientUnMerged";

		public UnMergePatientWorkflowDefinition()
		{
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = UnMergePatientActivityName,
				SupportedMilestone = MilestoneState.Running,
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = PatientUnMergeUniqueIdParameter,
				ValueType = typeof(Guid)
			});
		}

		public override string WorkflowName
		{
			// This name is spelled "Unmerge" with a lowercase m, unlike the class name and
			// WorkflowType.UnMergePatient.
			get { return "UnmergePatientService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}

		public override WorkflowType Type
		{
			get { return WorkflowType.UnMergePatient; }
		}
	}
}
