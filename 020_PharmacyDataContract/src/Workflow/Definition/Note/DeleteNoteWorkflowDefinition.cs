/*
 * Describes the delete-note workflow. It registers a Communication milestone and then a DeleteNote
 * milestone, both at Modification. It adds one note composite parameter and one WorkflowMessage
 * request whose name is a full dotted string.
 */
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Note
{
	public class DeleteNoteWorkflowDefinition : EmptyWorkflowDefinition
	{
		public const string DeprecatedReasonRequestActionRequest = "Pharmacy.Note.WorkflowMessage.DeprecatedReasonRequestActionRequest";

		public const string DeleteNoteActivityName = "DeleteNote";

		public const string CommunicationActivityName = "Communication";

		public const string NoteCompositeParameter = "NoteCompositeParameter";

		/// <summary>
		/// This value is the same as CreateNoteWorkflowDefinition.SavedNoteOutParameter, so create
		/// and delete share one out-parameter key.
		/// </summary>
		public const string DeletedNoteOutParameter = "NoteCompositeOutParameter";
		
		public override WorkflowType Type
		{
			get { return WorkflowType.DeleteNote; }
		}

		public DeleteNoteWorkflowDefinition()
		{
			// Communication is added first here, which is the reverse of the order in the
			// create-note definition.
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = DeleteNoteActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = NoteCompositeParameter,
				ValueType = typeof(Message.Workflow.WorkflowNoteCompositeParameter)
			});

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = DeprecatedReasonRequestActionRequest,
				Type = typeof(WorkflowMessage)
			});
		}

		public override string WorkflowName
		{
			get { return "DeleteNoteService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}
	}
}
