/*
 * Describes a batch note-creation workflow. Its own type is BatchCreateNote and its batch workflow
 * type is CreateNote. Its one parameter is a list of the note composite parameter, the same type
 * CreateNoteWorkflowDefinition takes as a single value. Every other member is a fixed override.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Note
{
	public class BatchCreateNoteWorkflowDefinition : EmptyBatchWorkflowDefinition
	{
		/// <summary>
		/// This plural key holds the whole list. It differs by one letter from the single-item
		/// "NoteCompositeParameter" key in CreateNoteWorkflowDefinition, so the two are easy to mix
		/// up.
		/// </summary>
		public const string NoteCompositeParameters = "NoteCompositeParameters";

		public override WorkflowType Type
		{
			get { return WorkflowType.BatchCreateNote; }
		}

		public override WorkflowType BatchWorkflowType
		{
			get { return WorkflowType.CreateNote; }
		}

		/// <summary>
		/// Unknown is returned here, so this definition names no detach-master workflow type.
		/// </summary>
		public override WorkflowType DetachMasterWorkflowType
		{
			get { return WorkflowType.Unknown; }
		}

		public override bool BatchIsVisible
		{
			get { return true; }
		}

		public BatchCreateNoteWorkflowDefinition()
		{
			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = NoteCompositeParameters,
				ValueType = typeof(List<Message.Workflow.WorkflowNoteCompositeParameter>)
			});
		}

		public override string WorkflowName
		{
			get { return "BatchCreateNoteService"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}

		public override short BatchWorkflowPriority
		{
			get { return 2; }
		}
	}
}
