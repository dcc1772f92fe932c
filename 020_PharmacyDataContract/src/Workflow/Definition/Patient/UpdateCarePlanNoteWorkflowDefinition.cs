using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Workflow.Definition.Patient
{
    /// <summary>
    /// Workflow used for the Update of a CarePlanNote
    /// </summary>
    public class UpdateCarePlanNoteWorkflowDefinition : CarePlanNoteWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// Activity name that markes the begining of the reception and validation of the CarePlanNote; Value is <b>RequestData</b>
        /// </summary>
        public const string RequestCarePlanNoteDataContractActivityName = "RequestData";
        /// <summary>
        /// Activity name that markes the begining of the update; Value is <b>UpdateCarePlanNote</b>
        /// </summary>
        public const string UpdateCarePlanNoteActivityName = "UpdateCarePlanNote";

        /// <summary>
        /// Value associated to the name of the request, [ Patient => UpdateCarePlanNote => CarePlanNoteDataContract ]
        /// </summary>
        public const string CarePlanNoteDataContractRequest = "Patient.UpdateCarePlanNote.CarePlanNoteDataContract";

        /// <summary>
        /// Value associated to the name of the parameter containing the CarePlanNote to save; value is <b>CarePlanNoteParam</b>
        /// </summary> 
        public const string CarePlanNoteParameter = "CarePlanNoteParam";
        /// <summary>
        /// Value associated to the name of the parameter indicationg if the carePlanNote is updated automatically by the pharmacy; value is <b>AutomaticUpdateParam</b>
        /// </summary> 
        public const string AutomaticUpdateParameter = "AutomaticUpdateParam";
        /// <summary>
        /// Value associated to the name of the parameter containing the CarePlanNoteNumber; value is <b>CarePlanNoteNumberParam</b>
        /// </summary> 
        public const string CarePlanNoteNumberParameter = "CarePlanNoteNumberParam";

        /// <summary>
        /// Name of the updated CarePlanNote parameter; value is <b>UpdatedCarePlanNote</b>
        /// </summary>
        public const string UpdateCarePlanNoteOutParameter = "UpdatedCarePlanNote";
        #endregion 

        /// <summary>
        /// Milestones, parameters and requests for the update; CommunicationActivityName comes from
        /// the CarePlanNote base.
        /// </summary>
        public UpdateCarePlanNoteWorkflowDefinition()
            : base()
        {
             MilestoneCollection.Add(new ActivityDefinition() { Name = RequestCarePlanNoteDataContractActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached});
            MilestoneCollection.Add(new ActivityDefinition() { Name = CommunicationActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached });

            // CarePlanNoteNumberParameter and UpdateCarePlanNoteOutParameter are not declared
            // here; only the note and the automatic-update flag are.
            ParameterCollection.Add(new ParameterDefinition() { Name = CarePlanNoteParameter, ValueType = typeof(CarePlanNoteDataContract) });
            ParameterCollection.Add(new ParameterDefinition() { Name = AutomaticUpdateParameter, ValueType=typeof(bool)});

            RequestCollection.Add(new WorkflowDataRequest() { Name = CarePlanNoteDataContractRequest, Type = typeof(WorkingWorkflowDataContract<CarePlanNoteDataContract>) });
            // A printing queue request is declared, so the update can queue a print through this
            // workflow.
            RequestCollection.Add(new WorkflowDataRequest() { Name = "Printing.Printing.PrintingQueueDataContract", Type = typeof(PrintingQueueDataContract) });
        }

        public override string WorkflowName
        {
            // The workflow name reuses the activity name constant, so changing
            // UpdateCarePlanNoteActivityName also renames the workflow.
            get { return UpdateCarePlanNoteActivityName; }
        }

        public override short WorkflowPriority
        {
            get
            {
                return 2;
            }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get
            {
                return Infrastructure.DataContract.Workflow.WorkflowType.UpdateCarePlanNote;
            }
        }

        
    }
}
