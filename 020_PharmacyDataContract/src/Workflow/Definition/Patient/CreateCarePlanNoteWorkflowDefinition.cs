/*
 * Describes care-plan note creation on top of CarePlanNoteWorkflowDefinition.
 * CommunicationActivityName is used here without being declared, so it is inherited from that
 * base. The constructor adds a RequestData milestone and a Communication milestone at
 * Modification. It also adds a creation parameter of type CarePlanNoteDataContract and two
 * requests: one for that contract wrapped in WorkingWorkflowDataContract, and one for a printing
 * queue entry.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
	public class CreateCarePlanNoteWorkflowDefinition : CarePlanNoteWorkflowDefinition
	{
		public const string RequestCarePlanNoteDataContractActivityName = "RequestData";
		
		public const string CarePlanNoteDataContractRequest = "Patient.CreateCarePlanNote.CarePlanNoteDataContract";

		public const string CreateCarePlanNoteOutParameter = "CreatedCarePlanNote";

		public const string CreateCarePlanNoteCreationParameter = "CarePlanNoteCreationParam";

		public CreateCarePlanNoteWorkflowDefinition()
		{
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = RequestCarePlanNoteDataContractActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});
			
			MilestoneCollection.Add(new ActivityDefinition()
			{
				Name = CommunicationActivityName,
				SupportedMilestone = MilestoneState.Modification,
			});

			ParameterCollection.Add(new ParameterDefinition()
			{
				Name = CreateCarePlanNoteCreationParameter,
				ValueType = typeof(CarePlanNoteDataContract)
			});

			// This request carries the contract wrapped in WorkingWorkflowDataContract, whereas
			// the parameter above takes the bare CarePlanNoteDataContract.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = CarePlanNoteDataContractRequest,
				Type = typeof(WorkingWorkflowDataContract<CarePlanNoteDataContract>)
			});
			
			// This is the same literal request name used for printing in the create-patient and
			// update-patient definitions.
			RequestCollection.Add(new WorkflowDataRequest()
			{
				Name = "Printing.Printing.PrintingQueueDataContract",
				Type = typeof(Pharmacy.DataContract.Printing.PrintingQueueDataContract)
			});
		}

		public override string WorkflowName
		{
			get { return "CreateCarePlanNote"; }
		}

		public override short WorkflowPriority
		{
			get { return 2; }
		}

		public override WorkflowType Type
		{
			get { return WorkflowType.CreateCarePlanNote; }
		}
	}
}
