/*
 * Describes the update-professional-service workflow as data. Its constructor registers five input
 * parameters, three milestone activities, eight named data requests, one tag and four notification
 * identifiers, all appended to inherited collections. GetParameters turns a contract and three
 * flags into the five matching WorkflowParameter entries, deriving the number string from the
 * contract; the registered tag's Name is the same string as ProfessionalServiceNumberParameter.
 * WorkflowName reuses the update activity's name constant rather than a separate literal.
 */
namespace Pharmacy.DataContract.Workflow.Definition.ProfessionalService
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using Infrastructure.DataContract.Workflow;

    using Pharmacy.DataContract.Printing;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// RequestData here is the same string as the Create definition's constant of that name, though
    /// each class declares its own.
    /// </summary>
    public class UpdateProfessionalServiceWorkflowDefinition : ProfessionalServiceWorkflowDefinition
    {
        // Workflow activities
        public const string RequestProfessionalServiceDataContractActivityName = "RequestData";
        /// <summary>
        /// Used both as a milestone activity name and as the value WorkflowName returns, so
        /// renaming it changes both.
        /// </summary>
        public const string UpdateProfessionalServiceActivityName = "UpdateProfessionalService";
        /// <summary>
        /// Listed with the activities but registered only as a data request, and unlike the other
        /// request names it has no dotted prefix; its payload is
        /// ModifyRxAfterClaimRefusalDataContract.
        /// </summary>
        public const string ModifyRxAfterClaimRefusalRequest = "ModifyRxAfterClaimRefusalRequest";

        // Input Workflow parameters
        public const string ProfessionalServiceParameter = "ProfessionalServiceParam";
        /// <summary>
        /// The bool flags are independent inputs; GetParameters passes each through unchanged under
        /// its own name.
        /// </summary>
        public const string AutomaticUpdateParameter = "AutomaticUpdateParam";
        public const string IsResendClaimParameter = "IsResendClaim";
        /// <summary>
        /// Declared as a string parameter; GetParameters derives it from the contract's Number, and
        /// it equals the Name of the UpdateProfessionalServiceNumber tag.
        /// </summary>
        public const string ProfessionalServiceNumberParameter = "ProfessionalServiceNumberParam";
        /// <summary>
        /// Its value lacks the Param suffix carried by the other input names, so lookups by text
        /// must use "UseOldRamqNumber" exactly.
        /// </summary>
        public const string UseOldRamqNumberParameter = "UseOldRamqNumber";

        // Output Workflow parameters
        public const string UpdateProfessionalServiceOutParameter = "UpdatedProfessionalService";

        // Workflow data request
        public const string ProfessionalServiceDataContractRequest = "ProfessionalService.UpdateProfessionalService.ProfessionalServiceDataContract";

        public const string ProfessionalServiceSourceRequest = "ProfessionalService.UpdateProfessionalService.ProfessionalServiceSource";

        // WorkflowMessage
        public const string RevertProfessionalServiceRequest = "ProfessionalService.UpdateProfessionalService.WorkflowMessage.RevertProfessionalService";

        /// <summary>
        /// Each WorkflowMessage constant in this group is registered below as a request whose
        /// payload is a plain WorkflowMessage.
        /// </summary>
        public const string AskForClaimingClinicalService = "ProfessionalService.UpdateProfessionalService.WorkflowMessage.AskForClaimingClinicalService";

        /// <summary>
        /// Shipping-related refusal prompt, registered as a WorkflowMessage request like its
        /// neighbours.
        /// </summary>
        public const string CannotModifyProfessionalServiceBecauseShippedRequest = "ProfessionalService.UpdateProfessionalService.WorkflowMessage.CannotModifyProfessionalServiceBecauseShippedRequest";

        public const string RefundAndReopenWorkOrderConfirmationRequest = "ProfessionalService.UpdateProfessionalService.WorkflowMessage.RefundAndReopenWorkOrderConfirmationRequest";

        public const string NewRefundAndReopenWorkOrderAttemptQuestionRequest = "ProfessionalService.UpdateProfessionalService.WorkflowMessage.NewRefundAndReopenWorkOrderAttemptQuestionRequest";

        /// <summary>
        /// Default constructor used to initialize collection
        /// </summary>
        public UpdateProfessionalServiceWorkflowDefinition()
        {
            // Add input parameters
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = ProfessionalServiceParameter,
                                        ValueType = typeof(ProfessionalServiceDataContract)
                                    });

            // Automatic-update flag, typed bool to match the autoUpdate argument of GetParameters.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = AutomaticUpdateParameter,
                                        ValueType = typeof(bool)
                                    });

            // Typed string; GetParameters stores the invariant-culture text of Number here, not
            // the number itself.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = ProfessionalServiceNumberParameter,
                                        ValueType = typeof(string)
                                    });

            // Resend-claim flag, typed bool and supplied from the isResendClaim argument.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = IsResendClaimParameter,
                                        ValueType = typeof(bool)
                                    });

            // Typed bool; GetParameters defaults it to false when callers omit useOldRamqNumber.
            ParameterCollection.Add(
                                    new ParameterDefinition
                                    {
                                        Name = UseOldRamqNumberParameter,
                                        ValueType = typeof(bool)
                                    });

            // Add activities
            MilestoneCollection.Add(
                                    new ActivityDefinition
                                        {
                                            Name = RequestProfessionalServiceDataContractActivityName,
                                            SupportedMilestone = MilestoneState.Completed |
                                                                 MilestoneState.Canceled
                                        });

            // The update activity supports only the Cancelling milestone, unlike the RequestData
            // and Communication activities around it, which declare Completed and Canceled
            // together.
            MilestoneCollection.Add(
                                    new ActivityDefinition
                                        {
                                            Name = UpdateProfessionalServiceActivityName,
                                            SupportedMilestone = MilestoneState.Cancelling
                                        });

            // Communication comes last, registered with the same two flags as in the create and
            // delete definitions.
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
                                          Type = typeof(WorkingWorkflowDataContract<ProfessionalServiceDataContract>)
                                      });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                      {
                                          Name = RevertProfessionalServiceRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(
                                  new WorkflowDataRequest
                                      {
                                          Name = AskForClaimingClinicalService,
                                          Type = typeof(WorkflowMessage)
                                      });

            // Same literal name and PrintingQueueDataContract payload as the print request in the
            // Create definition.
            RequestCollection.Add(
                                  new WorkflowDataRequest
                                      {
                                          Name = "ProfessionalService.Print.PrintProfessionalService",
                                          Type = typeof(PrintingQueueDataContract)
                                      });

            // This and the next two requests use the explicit parentheses form of the object
            // initializer, which behaves the same as the parameterless form above.
            RequestCollection.Add(
                                  new WorkflowDataRequest()
                                      {
                                          Name = CannotModifyProfessionalServiceBecauseShippedRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            // Refund-and-reopen confirmation and its retry question are separate requests, each
            // carrying a WorkflowMessage.
            RequestCollection.Add(
                                  new WorkflowDataRequest()
                                      {
                                          Name = RefundAndReopenWorkOrderConfirmationRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(
                                  new WorkflowDataRequest()
                                      {
                                          Name = NewRefundAndReopenWorkOrderAttemptQuestionRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            // Its payload is ModifyRxAfterClaimRefusalDataContract, from the Prescription
            // namespace imported above, rather than a WorkflowMessage.
            RequestCollection.Add(
                  new WorkflowDataRequest()
                  {
                      Name = ModifyRxAfterClaimRefusalRequest,
                      Type = typeof(ModifyRxAfterClaimRefusalDataContract)
                  });

            // Add Tags
            TagCollection.Add(WorkflowTagDefinition.UpdateProfessionalServiceNumber);

            // Notifications 
            this.NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.NoClaimingClinicalServiceProvider, default(Infrastructure.DataContract.Workflow.Notification.NotificationStep));
            // Notification identifiers are written fully qualified because the Notification
            // namespace is not imported by a using directive here; each is added with
            // default(NotificationStep), configuring no step value.
            this.NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.NoServiceNorther, default(Infrastructure.DataContract.Workflow.Notification.NotificationStep));
            this.NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.NoServiceOutsideUniversity, default(Infrastructure.DataContract.Workflow.Notification.NotificationStep));
            this.NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.NoServiceSouther, default(Infrastructure.DataContract.Workflow.Notification.NotificationStep));
        }

        /// <summary>
        /// Gets the display name.
        /// </summary>
        public override string WorkflowName
        {
            get
            {
                // Returns "UpdateProfessionalService" through the activity-name constant, so the
                // workflow and its update activity share one name.
                return UpdateProfessionalServiceActivityName;
            }
        }

        /// <summary>
        /// Gets the workflow priority.
        /// </summary>
        public override short WorkflowPriority
        {
            // Priority 2, matching the Create and Delete definitions.
            get { return 2; }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        public override WorkflowType Type
        {
            get { return WorkflowType.UpdateProfessionalService; }
        }

        /// <summary>
        /// Gets the parameters.
        /// </summary>
        /// <param name="professionalService">The professional service.</param>
        /// <param name="autoUpdate">if set to <c>true</c> [auto update].</param>
        /// <param name="isResendClaim">if set to <c>true</c> [is resend claim].</param>
        /// <param name="useOldRamqNumber">if set to <c>true</c> [use old ramq number].</param>
        /// <returns>The workflow paremeters for this workflow.</returns>
        public static List<WorkflowParameter> GetParameters(ProfessionalServiceDataContract professionalService, bool autoUpdate, bool isResendClaim, bool useOldRamqNumber = false)
        {
            // Builds a new five-entry list per call in the same order the parameters are
            // registered; useOldRamqNumber is optional and defaults to false, so three-argument
            // callers send false.
            return new List<WorkflowParameter>
                       {
                           new WorkflowParameter
                               {
                                   // A null professionalService yields null for both the contract
                                   // and the number entries, because the null-conditional operator
                                   // stops before ToString; otherwise Number is formatted with the
                                   // invariant culture, e.g. 42 becomes "42" whatever the current
                                   // culture.
                                   Name = ProfessionalServiceParameter,
                                   Value = professionalService
                               },
                           new WorkflowParameter
                               {
                                   Name = AutomaticUpdateParameter,
                                   Value = autoUpdate
                               },
                           new WorkflowParameter
                               {
                                   Name = ProfessionalServiceNumberParameter,
                                   Value = professionalService?.Number.ToString(CultureInfo.InvariantCulture)
                               },
                           new WorkflowParameter
                               {
                                   Name = IsResendClaimParameter,
                                   Value = isResendClaim
                               },
                           new WorkflowParameter
                               {
                                   Name = UseOldRamqNumberParameter,
                                   Value = useOldRamqNumber
                               }
                       };
        }
    }
}
