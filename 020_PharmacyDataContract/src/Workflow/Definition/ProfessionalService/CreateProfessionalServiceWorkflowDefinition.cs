/*
 * Describes the create-professional-service workflow as data: the constructor fills inherited
 * collections with two milestone activities, seven named data requests with their payload types,
 * two input parameters and five notification identifiers. Callers start the workflow with the list
 * built by GetParameters, whose entry names and value types match the two ParameterDefinition
 * entries registered here. Constant strings give shared names for activities, requests and output
 * values so other code does not repeat the literals.
 */
namespace Pharmacy.DataContract.Workflow.Definition.ProfessionalService
{
    using System.Collections.Generic;

    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;

    using Pharmacy.DataContract.Printing;
    using Pharmacy.DataContract.ProfessionalService;

    public class CreateProfessionalServiceWorkflowDefinition : ProfessionalServiceWorkflowDefinition
    {
        // Workflow activities
        public const string RequestProfessionalServiceDataContractActivityName = "RequestData";
        /// <summary>
        /// Request names are dotted strings prefixed with the module and workflow name; each one
        /// registered in the constructor is paired there with the type of payload it carries.
        /// </summary>
        public const string RevertProfessionalServiceRequest = "ProfessionalService.CreateProfessionalService.WorkflowMessage.RevertProfessionalService";
        public const string CreateProfessionalServicePrescriptionRequest = "ProfessionalService.CreateProfessionalService.WorkflowMessage.CreateProfessionalServicePrescription";
        public const string ProfessionalServiceDataContractRequest = "ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract";
        public const string ProfessionalServiceSourceRequest = "ProfessionalService.CreateProfessionalService.ProfessionalServiceSource";
        public const string AddToWorkOrderRequest = "ProfessionalService.CreateProfessionalService.AddToWorkOrderRequest";
        public const string StopPrescriptionRequest = "ProfessionalService.CreateProfessionalService.WorkflowMessage.StopPrescriptionRequest";

        // Out Workflow parameters
        public const string CreateProfessionalServiceOutParameter = "CreatedProfessionalService";
        /// <summary>
        /// Output parameter names; they are not registered in ParameterCollection, which here
        /// receives only the two creation parameters.
        /// </summary>
        public const string CreatePescriptionOutParameter = "CreatedPrescription";
        public const string CompletedTaskItemsOutParameter = "CompletedTaskItems";
        /// <summary>
        /// These two names are both registered as ParameterDefinitions and used as
        /// WorkflowParameter names by GetParameters, so renaming one constant updates both places
        /// together.
        /// </summary>
        public const string CreateProfessionalServiceCreationParameter = "ProfessionalServiceCreationParam";
        public const string AutoSaveWithCreationParamParameter = "AutoSaveWithCreationParam";

        /// <summary>
        /// Every Add below appends to collections inherited from the base, so each new instance
        /// repeats the full registration.
        /// </summary>
        public CreateProfessionalServiceWorkflowDefinition()
        {
            // The RequestData activity declares both Completed and Canceled through a bitwise OR
            // of MilestoneState flags, so either outcome is a supported milestone for it.
            MilestoneCollection.Add(
                                    new ActivityDefinition
                                    {
                                        Name = RequestProfessionalServiceDataContractActivityName,
                                        SupportedMilestone = MilestoneState.Completed | MilestoneState.Canceled
                                    });

            // Communication, named in the base class, is registered with the same two milestone
            // flags.
            MilestoneCollection.Add(
                                    new ActivityDefinition
                                    {
                                        Name = CommunicationActivityName,
                                        SupportedMilestone = MilestoneState.Completed | MilestoneState.Canceled
                                    });

            // The data-contract request carries a WorkingWorkflowDataContract wrapping a
            // ProfessionalServiceDataContract, not the bare contract.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = ProfessionalServiceDataContractRequest,
                                      Type = typeof(WorkingWorkflowDataContract<ProfessionalServiceDataContract>)
                                  });

            // Revert, prescription-creation, add-to-work-order and stop-prescription requests all
            // carry a plain WorkflowMessage.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = RevertProfessionalServiceRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = CreateProfessionalServicePrescriptionRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            // Uses a literal instead of a constant; the identical literal is also registered by
            // UpdateProfessionalServiceWorkflowDefinition with the same PrintingQueueDataContract
            // payload.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = "ProfessionalService.Print.PrintProfessionalService",
                                      Type = typeof(PrintingQueueDataContract)
                                  });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = AddToWorkOrderRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = StopPrescriptionRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            // The notification-response request name is a Prescription-prefixed literal shared
            // verbatim with the Delete definition, and its payload is
            // WorkflowManageNotificationRequest.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = "Prescription.WorkflowMessage.NotificationResponseRequest",
                                      Type = typeof(WorkflowManageNotificationRequest)
                                  });

            // The creation parameter expects a ProfessionalServiceDataContract value;
            // GetParameters supplies it under the same name.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = CreateProfessionalServiceCreationParameter,
                                        ValueType = typeof(ProfessionalServiceDataContract)
                                    });

            // The auto-save flag is declared as bool, matching the bool value GetParameters places
            // under this name.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = AutoSaveWithCreationParamParameter,
                                        ValueType = typeof(bool)
                                    });

            // Notifications 
            this.NotificationStepCollection.Add(NotificationIdentifier.ConfirmedPrescription95, default(NotificationStep));
            // Each identifier is added with default(NotificationStep), so no step value is
            // configured here, only which notifications the workflow lists.
            this.NotificationStepCollection.Add(NotificationIdentifier.PrescriberLicenseRestriction, default(NotificationStep));
            this.NotificationStepCollection.Add(NotificationIdentifier.PatientResidenceRestriction, default(NotificationStep));
            this.NotificationStepCollection.Add(NotificationIdentifier.UnknownPatientResidenceCanada, default(NotificationStep));
            this.NotificationStepCollection.Add(NotificationIdentifier.NoAutoTextBetweenSuboxoneBrandFilmAndTablet, default(NotificationStep));
        }

        /// <summary>
        /// Returns the literal "CreateProfessionalService", which matches the spelling of
        /// WorkflowType.CreateProfessionalService returned by Type.
        /// </summary>
        public override string WorkflowName
        {
            get { return "CreateProfessionalService"; }
        }

        public override short WorkflowPriority
        {
            // Returns 2, the same value the Delete and Update professional-service definitions
            // return.
            get { return 2; }
        }

        public override WorkflowType Type
        {
            get { return WorkflowType.CreateProfessionalService; }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="professionalService">The professional service.</param>
        /// <param name="autoSaveWithCreationParam">The auto save with creation param.</param>
        /// <returns>The workflow paremeters for this workflow.</returns>
        public static List<WorkflowParameter> GetParameters(ProfessionalServiceDataContract professionalService, bool autoSaveWithCreationParam)
        {
            // Builds a new two-entry list on every call, creation contract first and the auto-save
            // flag second; a null professionalService is stored as a null Value rather than
            // rejected.
            return new List<WorkflowParameter>
                       {
                           new WorkflowParameter
                               {
                                   // Names come from the same constants the constructor registers,
                                   // so each value lands under a declared ParameterDefinition of
                                   // matching type.
                                   Name = CreateProfessionalServiceCreationParameter,
                                   Value = professionalService
                               },
                           new WorkflowParameter
                               {
                                   Name = AutoSaveWithCreationParamParameter,
                                   Value = autoSaveWithCreationParam
                               }
                       };
        }
    }
}
