/*
 * Describes the create-note workflow as fixed data built in the constructor: two milestones at
 * Modification, three input parameters, two data requests and two tags. The module-type parameter
 * and its tag both come from the same WorkflowTagDefinition entry, so they share one name. The
 * rx-number tag is registered alongside the literal "PrescriptionRxNumber" parameter.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Note;

namespace Pharmacy.DataContract.Workflow.Definition.Note
{
	public class CreateNoteWorkflowDefinition : EmptyWorkflowDefinition
	{
		/// <summary>
		/// RequestData is also the first milestone name in the create-patient, update-patient and
		/// care-plan note definitions.
		/// </summary>
		public const string DraftNoteActivityName = "RequestData";

		public const string SaveNoteActivityName = "RequestDataAndSaveNote";

		public const string CommunicationActivityName = "Communication";

		public const string NoteCompositeParameter = "NoteCompositeParameter";

		/// <summary>
		/// This value equals DeleteNoteWorkflowDefinition.DeletedNoteOutParameter, so the create
		/// and delete workflows share one out-parameter key.
		/// </summary>
		public const string SavedNoteOutParameter = "NoteCompositeOutParameter";

		public const string NoteTypeValidationError = "NoteTypeValidationError";

		public const string CreateNoteRequest = "CreateNoteRequest";

		public const string CreateNoteRetrieveStash = "CreateNoteRetrieveStash";
		
		public override WorkflowType Type
		{
			get { return WorkflowType.CreateNote; }
		}

		public CreateNoteWorkflowDefinition()
		{
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = DraftNoteActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = NoteCompositeParameter,
				ValueType = typeof(Message.Workflow.WorkflowNoteCompositeParameter)
			});

			// This key is a literal, not a constant, so any code reading it must use exactly this
			// spelling.
			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = "PrescriptionRxNumber",
				ValueType = typeof(string)
			});

			// The name is taken from the tag definition, so the parameter key always matches the
			// NoteModuleType tag added at the end.
			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = WorkflowTagDefinition.NoteModuleType.Name,
				ValueType = typeof(string)
			});

			// This request carries the same WorkflowNoteCompositeParameter type as the
			// NoteCompositeParameter input. The stash request below carries an AddNoteDataContract
			// instead.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = CreateNoteRequest,
				Type = typeof(Message.Workflow.WorkflowNoteCompositeParameter)
			});

			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = CreateNoteRetrieveStash,
				Type = typeof(AddNoteDataContract)
			});

			TagCollection.Add(WorkflowTagDefinition.RxNumber);
			TagCollection.Add(WorkflowTagDefinition.NoteModuleType);
		}
           
		public override string WorkflowName
		{
			get { return "CreateNoteService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}
	}
}
