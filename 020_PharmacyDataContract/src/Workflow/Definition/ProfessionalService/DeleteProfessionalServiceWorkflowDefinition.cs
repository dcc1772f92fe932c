/*
 * Describes the delete-professional-service workflow as data. The constructor registers three
 * input parameters (the service contract, its number as a string and a bool named for avoiding
 * group validation), two milestone activities, eight named data requests and one tag.
 * GetParameters derives all three input values from its two arguments, formatting the service
 * number itself so callers pass only the contract and the flag. The tag registered here has the
 * same Name string as ProfessionalServiceNumberParameter.
 */
namespace Pharmacy.DataContract.Workflow.Definition.ProfessionalService
{
    using System.Collections.Generic;
    using System.Globalization;

    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;

    using Pharmacy.DataContract.ProfessionalService;

    /// <summary>
    /// Adds no members beyond its constants, constructor, property overrides and GetParameters; the
    /// Communication activity name and the access-denied request name are inherited.
    /// </summary>
    public class DeleteProfessionalServiceWorkflowDefinition : ProfessionalServiceWorkflowDefinition
    {
        // Activities
        public const string RemoveProfessionalServiceActivityName = "RemoveProfessionalService";

        // Workflow input parameters
        public const string ProfessionalServiceParameter = "ProfessionalServiceToDelete";

        // Workflow output parameters
        public const string ContinueProfessionalServiceRequest = "ProfessionalService.DeleteProfessionalService.WorkflowMessage.ContinueProfessionalService";

        // Out parameters
        public const string ProfessionalServiceOutParameter = "ProfessionalService";
        /// <summary>
        /// Holds the service number as text; GetParameters fills it from the contract's Number
        /// rather than taking it as an argument.
        /// </summary>
        public const string ProfessionalServiceNumberParameter = "ProfessionalServiceNumberParam";
        /// <summary>
        /// The string value differs from the field name; code that looks up this parameter by text
        /// must use "AvoidDeleteGroupValidation" exactly.
        /// </summary>
        public const string ProfessionalServiceAvoidDeleteGroupValidation = "AvoidDeleteGroupValidation";

        // Workflow data request
        public const string ProfessionalServiceDataContractRequest = "ProfessionalService.DeleteProfessionalService.ProfessionalServiceDataContract";
        /// <summary>
        /// The refund-confirmation, new-payment-attempt, same-day-service and group-deletion
        /// requests are each registered below with a plain WorkflowMessage payload.
        /// </summary>
        public const string RefundPaymentConfirmationRequest = "ProfessionalService.DeleteProfessionalService.RefundPaymentConfirmationRequest";
        public const string NewPaymentAttemptQuestionRequest = "ProfessionalService.DeleteProfessionalService.NewPaymentAttemptQuestionRequest";
        /// <summary>
        /// This name carries no WorkflowMessage segment, unlike the neighbouring prompts, though it
        /// is also registered with a WorkflowMessage payload.
        /// </summary>
        public const string HasOtherServicesWithSameServiceTypeOnSameDayRequest = "ProfessionalService.DeleteProfessionalService.HasOtherServicesWithSameServiceTypeOnSameDay";
        public const string AskDeleteProfessionalServiceGroup = "ProfessionalService.DeleteProfessionalService.WorkflowMessage.AskDeleteProfessionalServiceGroup";

        /// <summary>
        /// Input parameters are registered first, then activities, then requests, then the tag;
        /// each Add appends to a collection inherited from the base definitions.
        /// </summary>
        public DeleteProfessionalServiceWorkflowDefinition()
        {
            // Add input parameters
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = ProfessionalServiceParameter,
                                        ValueType = typeof(ProfessionalServiceDataContract)
                                    });
            // Declared as string, so GetParameters must convert the numeric Number before storing
            // it.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = ProfessionalServiceNumberParameter,
                                        ValueType = typeof(string)
                                    });

            // Declared as bool to match the avoidDeleteGroupValidation argument passed through by
            // GetParameters.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = ProfessionalServiceAvoidDeleteGroupValidation,
                                        ValueType = typeof(bool)
                                    });

            // Add activities
            MilestoneCollection.Add(
                                    new ActivityDefinition
                                        {
                                            Name = RemoveProfessionalServiceActivityName,
                                            SupportedMilestone = MilestoneState.Cancelling
                                        });

            // Unlike RemoveProfessionalService above, which supports only Cancelling, the
            // Communication activity supports both Completed and Canceled through a bitwise OR of
            // the flags.
            MilestoneCollection.Add(
                                    new ActivityDefinition
                                        {
                                            Name = CommunicationActivityName,
                                            SupportedMilestone = MilestoneState.Completed |
                                                                 MilestoneState.Canceled
                                        });

            // Add workflow data request
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                      {
                                          Name = ProfessionalServiceDataContractRequest,
                                          Type =
                                              typeof(
                                              WorkingWorkflowDataContract
                                                  <ProfessionalServiceDataContract>
                                                    )
                                      });

            // Shares its Prescription-prefixed literal name and WorkflowManageNotificationRequest
            // payload with the Create definition's notification-response request.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = "Prescription.WorkflowMessage.NotificationResponseRequest",
                                      Type = typeof(WorkflowManageNotificationRequest)
                                  });

            // ContinueProfessionalServiceRequest is used here as a data request name, carrying a
            // WorkflowMessage.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                      {
                                          Name = ContinueProfessionalServiceRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = RefundPaymentConfirmationRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = NewPaymentAttemptQuestionRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            // This request name is declared in the ProfessionalServiceWorkflowDefinition base
            // class and inherited here.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = RefundPaymentAccessDeniedNotificationRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = HasOtherServicesWithSameServiceTypeOnSameDayRequest,
                                      Type = typeof(WorkflowMessage)
                                  });

            // The last request, group-deletion confirmation, is a WorkflowMessage like the other
            // prompts.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                  {
                                      Name = AskDeleteProfessionalServiceGroup,
                                      Type = typeof(WorkflowMessage)
                                  });

            // Add Tags
            TagCollection.Add(WorkflowTagDefinition.UpdateProfessionalServiceNumber);
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string WorkflowName
        {
            get
            {
                // Returns the literal "DeleteProfessionalService", spelled like
                // WorkflowType.DeleteProfessionalService.
                return "DeleteProfessionalService";
            }
        }

        /// <summary>
        /// Gets the workflow priority.
        /// </summary>
        public override short WorkflowPriority
        {
            // Same priority value, 2, as the Create and Update definitions.
            get { return 2; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public override WorkflowType Type
        {
            get { return WorkflowType.DeleteProfessionalService; }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="professionalService">The professional service.</param>
        /// <param name="avoidDeleteGroupValidation">if set to <c>true</c> [avoid delete group validation].</param>
        /// <returns>The workflow paremeters for this workflow.</returns>
        public static List<WorkflowParameter> GetParameters(ProfessionalServiceDataContract professionalService, bool avoidDeleteGroupValidation)
        {
            // Builds a new three-entry list per call; the caller supplies the contract and the
            // flag, and the number parameter is derived from the contract.
            return new List<WorkflowParameter>
                       {
                           new WorkflowParameter
                               {
                                   // Because of the null-conditional operator, a null
                                   // professionalService yields null for both the contract and
                                   // number values instead of throwing; otherwise Number is
                                   // formatted with the invariant culture so the text does not
                                   // vary with the thread's culture, e.g. a Number of 1234 becomes
                                   // "1234".
                                   Name = ProfessionalServiceParameter,
                                   Value = professionalService
                               },
                           new WorkflowParameter
                               {
                                   Name = ProfessionalServiceNumberParameter,
                                   Value = professionalService?.Number.ToString(CultureInfo.InvariantCulture)
                               },
                               new WorkflowParameter
                               {
                                   Name = ProfessionalServiceAvoidDeleteGroupValidation,
                                   Value = avoidDeleteGroupValidation
                               }
                       };
        }
    }
}
