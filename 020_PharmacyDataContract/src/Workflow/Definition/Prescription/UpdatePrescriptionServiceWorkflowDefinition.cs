/*
 * Describes the single-prescription-service update workflow: four manually managed milestones
 * named after notification steps, a request for a working copy of the service, many named
 * WorkflowMessage prompts for validation and confirmation, thirteen typed input parameters and
 * seven tags. The constructor fills collections reached through
 * PrescriptionServiceWorkflowDefinitionBase, and GetParameters builds the matching input list from
 * plain arguments. Building inputs through GetParameters keeps their names identical to the
 * registered ones and turns Rx and Tx numbers into invariant-culture strings.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Globalization;
using Pharmacy.DataContract.Vigilance;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Unlike the other prescription definitions here, it derives from
    /// PrescriptionServiceWorkflowDefinitionBase rather than EmptyWorkflowDefinition.
    /// </summary>
    public class UpdatePrescriptionServiceWorkflowDefinition : PrescriptionServiceWorkflowDefinitionBase
    {
        #region Public Constants

        // Parameters
        public const string PrescriptionServiceSpecificUniqueIdParameter = "PrescriptionServiceSpecificUniqueId";
        /// <summary>
        /// SkipClaimVerification and IsResendClaim are registered as bool parameters and both are
        /// set by GetParameters.
        /// </summary>
        public const string SkipClaimVerificationParameter = "SkipClaimVerification";
        public const string IsResendClaimParameter = "IsResendClaim"; // Resend claim after a compensation claim was sent
        /// <summary>
        /// The registered name is "TransferContext", shorter than the constant, with
        /// WorkflowTransferPrescriptionContextDataContract as its value type.
        /// </summary>
        public const string UpdatePrescriptionTransferContextParameter = "TransferContext";
        public const string TransferOutParameter = "TransferData";
        /// <summary>
        /// These three constants have no Parameter suffix yet name parameters: a
        /// PrescriptionServiceDataContract, a bool force flag and a ModifyRxDataContract.
        /// </summary>
        public const string PrescriptionServiceToAutoUpdate = "PrescriptionServiceToAutoUpdate";
        public const string ForceUpdatePrescriptionService = "ForceUpdatePrescriptionService";
        public const string ModifyRx = "ModifyRx";
        public const string PostDatedDispense = "PostDatedDispense";
        /// <summary>
        /// A Guid separate from PrescriptionServiceSpecificUniqueId; both are registered and both
        /// are Guid arguments of GetParameters, so swapping them at a call site would pass type
        /// checks unnoticed.
        /// </summary>
        public const string PrescriptionSpecificUniqueId = "PrescriptionSpecificUniqueId";

        /// <summary>
        /// ApplyAuthorization is a bool parameter; the names from NoAuthorizationToApply through
        /// RxStopNotAllowed are all registered as WorkflowMessage requests.
        /// </summary>
        public const string ApplyAuthorization = "ApplyAuthorization";
        public const string NoAuthorizationToApply = "NoAuthorizationToApply";
        public const string AuthorizationAlreadyApplied = "AuthorizationAlreadyApplied";
        public const string RxAlreadyStopped = "RxAlreadyStopped";
        public const string RxAlreadyActive = "RxAlreadyActive";
        public const string RxInvalidStopDate = "RxInvalidStopDate";
        public const string RxStatusDateEarlierThanLastPickupDate = "RxStatusDateEarlierThanLastPickupDate";
        /// <summary>
        /// Each status-date check has a ReasonSuspendPrescription variant with its own string,
        /// registered as a separate request.
        /// </summary>
        public const string RxStatusDateEarlierThanLastPickupDateReasonSuspendPrescription = "RxStatusDateEarlierThanLastPickupDateReasonSuspendPrescription";
        public const string RxStatusDateCantBeBeforePrescriptionWrittenDate = "RxStatusDateCantBeBeforePrescriptionWrittenDate";
        public const string RxStatusDateCantBeBeforePrescriptionWrittenDateReasonSuspendPrescription = "RxStatusDateCantBeBeforePrescriptionWrittenDateReasonSuspendPrescription";
        public const string RxStopNotAllowed = "RxStopNotAllowed";
        /// <summary>
        /// A bool parameter name, not a request, also set by GetParameters.
        /// </summary>
        public const string UseOldRamqNumber = "UseOldRamqNumber";

        /// <summary>
        /// Despite its Request suffix, the value "PrescriptionStatusChangeDataContract" is
        /// registered as a parameter of type PrescriptionStatusChangeDataContract;
        /// AskForSendToAccount is a WorkflowMessage request.
        /// </summary>
        public const string PrescriptionStatusChangeDataContractRequest = "PrescriptionStatusChangeDataContract";
        public const string AskForSendToAccount = "AskForSendToAccount";

        // Requests
        public const string PrescriptionServiceDataContractRequest = "Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract";
        /// <summary>
        /// Both strings use the Prescription.UpdatePrescriptionService prefix that the working-copy
        /// service request also uses.
        /// </summary>
        public const string InitialRemainingQuantityRequest = "Prescription.UpdatePrescriptionService.InitialRemainingQuantity";
        public const string ProductPackUniqueIdRequest = "Prescription.UpdatePrescriptionService.ProductPackUniqueIdRequest";
        /// <summary>
        /// These three WorkflowMessage names share the Prescription.WorkflowMessage prefix;
        /// ModifyRxAfterClaimRefusalRequest has no prefix and carries a
        /// ModifyRxAfterClaimRefusalDataContract instead.
        /// </summary>
        public const string CannotModifyRxBecauseShippedRequest = "Prescription.WorkflowMessage.CannotModifyRxBecauseShippedRequest";
        public const string RefundAndReopenWorkOrderConfirmationRequest = "Prescription.WorkflowMessage.RefundAndReopenWorkOrderConfirmationRequest";
        public const string NewRefundAndReopenWorkOrderAttemptQuestionRequest = "Prescription.WorkflowMessage.NewRefundAndReopenWorkOrderAttemptQuestionRequest";
        public const string ModifyRxAfterClaimRefusalRequest = "ModifyRxAfterClaimRefusalRequest";

        // Outputs
        public const string UpdatedPrescriptionServiceOutParameter = "UpdatedPrescriptionService";

        /// <summary>
        /// The value mirrors the constant's identifier, while the registered value type is
        /// WorkflowUpdatePrescriptionOptionDataContract.
        /// </summary>
        public const string UpdatePrescriptionOptionDataContract = "UpdatePrescriptionOptionDataContract";

        #endregion Public Constants

        public UpdatePrescriptionServiceWorkflowDefinition()
        {
            // The four milestones take their names from NotificationStep members through ToString,
            // and all four set ManageMileStoneStateManually and leave SupportedMilestone unset.
            MilestoneCollection.Add(new ActivityDefinition
                                        {
                                            Name = NotificationStep.RequestData.ToString(),
                                            ManageMileStoneStateManually = true
                                        });
            MilestoneCollection.Add(new ActivityDefinition
                                        {
                                            Name = NotificationStep.BusinessCode.ToString(),
                                            ManageMileStoneStateManually = true
                                        });

            MilestoneCollection.Add(new ActivityDefinition
                                        {
                                            Name = NotificationStep.Communication.ToString(),
                                            ManageMileStoneStateManually = true
                                        });
            MilestoneCollection.Add(new ActivityDefinition
                                        {
                                            Name = NotificationStep.CommunicationResult.ToString(),
                                            ManageMileStoneStateManually = true
                                        });

            // Requests
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = PrescriptionServiceDataContractRequest,
                                          Type = typeof(WorkingWorkflowDataContract<PrescriptionServiceDataContract>)
                                      });

            // Same literal name and MonographEventDataContract type as the request in
            // PrintSheetWorkflowDefinition.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Prescription.DisplayCounsellingSheetRequest",
                                          Type = typeof(MonographEventDataContract)
                                      });

            // Both message names are inline literals with no constant, one of them under a DIS
            // activity path, so they cannot be referenced through a constant of this class.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup",
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = "Prescription.UpdatePrescription.WorkflowMessage.DisConfirmModificationOfConvertedRxRequest",
                                          Type = typeof(WorkflowMessage)
                                      });

            // Unlike the messages around it, this request carries a
            // ModifyRxAfterClaimRefusalDataContract.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = ModifyRxAfterClaimRefusalRequest,
                                          Type = typeof(ModifyRxAfterClaimRefusalDataContract)
                                      });

            // RequestData contexts .. transfer
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = NoAuthorizationToApply,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = AuthorizationAlreadyApplied,
                                          Type = typeof(WorkflowMessage)
                                      });

            // Stop and activate conflicts and an invalid stop date each get their own
            // WorkflowMessage name.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxAlreadyStopped,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxAlreadyActive,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxInvalidStopDate,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxStatusDateEarlierThanLastPickupDate,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxStatusDateEarlierThanLastPickupDateReasonSuspendPrescription,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxStatusDateCantBeBeforePrescriptionWrittenDate,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxStatusDateCantBeBeforePrescriptionWrittenDateReasonSuspendPrescription,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RxStopNotAllowed,
                                          Type = typeof(WorkflowMessage)
                                      });

            // The preparation adjustment prompt is registered as a WorkflowMessage, followed by
            // PreparationAdjustmentRequest, whose payload is a
            // PreparationAdjustmentResponseDataContract.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = AskPreparationAdjustmentRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = PreparationAdjustmentRequest,
                                          Type = typeof(PreparationAdjustmentResponseDataContract)
                                      });

            // AskForSendToAccount is declared next to the status-change constant but is registered
            // here as a request.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = AskForSendToAccount,
                                          Type = typeof(WorkflowMessage)
                                      });

            // The shipped-Rx block and the two refund-and-reopen prompts use the request constants
            // declared with the Prescription.WorkflowMessage prefix.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = CannotModifyRxBecauseShippedRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = RefundAndReopenWorkOrderConfirmationRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = NewRefundAndReopenWorkOrderAttemptQuestionRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            // The last request registered, again a WorkflowMessage.
            RequestCollection.Add(new WorkflowDataRequest
                                      {
                                          Name = ProductChangedValidationRequest,
                                          Type = typeof(WorkflowMessage)
                                      });

            // Thirteen parameters follow: Guid ids, bool flags, and data contracts for the
            // transfer context, the service to auto-update, the Rx modification, the status change
            // and the update options.
            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionServiceSpecificUniqueIdParameter, ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = SkipClaimVerificationParameter, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = UpdatePrescriptionTransferContextParameter, ValueType = typeof(WorkflowTransferPrescriptionContextDataContract) });
            // The value type is the full PrescriptionServiceDataContract, so this parameter
            // carries a whole service object rather than an id.
            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionServiceToAutoUpdate, ValueType = typeof(PrescriptionServiceDataContract) });
            ParameterCollection.Add(new ParameterDefinition { Name = ForceUpdatePrescriptionService, ValueType = typeof(bool) });
            // ModifyRx holds a ModifyRxDataContract; GetParameters passes its argument through
            // unchanged, null included.
            ParameterCollection.Add(new ParameterDefinition { Name = ModifyRx, ValueType = typeof(ModifyRxDataContract) });
            ParameterCollection.Add(new ParameterDefinition { Name = PostDatedDispense, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = IsResendClaimParameter, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionSpecificUniqueId, ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = ApplyAuthorization, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = UseOldRamqNumber, ValueType = typeof(bool) });
            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionStatusChangeDataContractRequest, ValueType = typeof(PrescriptionStatusChangeDataContract) });

            // The option contract is registered last, and GetParameters also places it last.
            ParameterCollection.Add(new ParameterDefinition
                                        {
                                            Name =  UpdatePrescriptionOptionDataContract,
                                            ValueType = typeof(WorkflowUpdatePrescriptionOptionDataContract)
                                        });

            // Tags
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            // Seven tags: the six shared with TransferOutPrescriptionWorkflowDefinition plus
            // PatientUniqueId.
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);
            TagCollection.Add(WorkflowTagDefinition.PatientUniqueId);

        }

        /// <summary>
        /// The registered workflow name, with Service repeated as it stands; changing this string
        /// changes the name the workflow is known by.
        /// </summary>
        public override string WorkflowName { get { return "PrescriptionUpdatePrescriptionServiceService"; } }

        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }

        public override WorkflowType Type { get { return WorkflowType.UpdatePrescriptionService; } }

        /// <summary>
        /// Turns sixteen plain arguments into sixteen WorkflowParameter entries, each named by the
        /// constant used for it, so call sites never spell parameter names. Nothing is validated: a
        /// null data contract becomes an entry with a null Value, and Guid.Empty ids pass through.
        /// The entry order differs from the constructor's registration order.
        /// </summary>
        public static List<WorkflowParameter> GetParameters(Guid prescriptionIdentifier, Guid prescriptionServiceSpecificUniqueId,
                                                            Guid prescriptionSpecificUniqueId, long prescriptionRxNumber, long prescriptionTxNumber, 
                                                            bool skipClaimVerification, WorkflowTransferPrescriptionContextDataContract transferContext,
                                                            PrescriptionServiceDataContract prescriptionServiceToAutoUpdate, bool isResendClaim, bool forceUpdate,
                                                            ModifyRxDataContract modifyRxDataContract, bool applyAuthorization,
            bool postDatedDispense, PrescriptionStatusChangeDataContract prescriptionStatusChangeDataContract,
                                                            bool useOldRamqNumber, WorkflowUpdatePrescriptionOptionDataContract updatePrescriptionOption
            )
        {
            // The Rx and Tx numbers arrive as long and are stored as text via
            // ToString(CultureInfo.InvariantCulture), so 1234567 becomes "1234567" whatever the
            // current thread culture; every other argument is stored as given.
            return new List<WorkflowParameter>
            {
                new WorkflowParameter
                    {
                        // The identifier, Rx number and Tx number names come from
                        // WorkflowRequestDefinition, while the other thirteen entries use the
                        // constants registered in this class's constructor.
                        Name = WorkflowRequestDefinition.PrescriptionIdentifierParameter,
                        Value = prescriptionIdentifier
                    },

                new WorkflowParameter
                    {
                        Name = PrescriptionServiceSpecificUniqueIdParameter,
                        Value = prescriptionServiceSpecificUniqueId
                    },

                new WorkflowParameter
                    {
                        Name = WorkflowRequestDefinition.PrescriptionRxNumberParameter,
                        Value = prescriptionRxNumber.ToString(CultureInfo.InvariantCulture)
                    },

                new WorkflowParameter
                    {
                        Name = SkipClaimVerificationParameter,
                        Value = skipClaimVerification
                    },

                new WorkflowParameter
                    {
                        Name = UpdatePrescriptionTransferContextParameter,
                        Value = transferContext
                    },

                    new WorkflowParameter
                    {
                        Name = PrescriptionServiceToAutoUpdate,
                        Value = prescriptionServiceToAutoUpdate
                    },

                new WorkflowParameter
                    {
                        Name = ForceUpdatePrescriptionService,
                        Value = forceUpdate
                    },

                    new WorkflowParameter
                    {
                        Name = PrescriptionSpecificUniqueId,
                        Value = prescriptionSpecificUniqueId
                    },

                    new WorkflowParameter
                    {
                        Name = ModifyRx,
                        Value = modifyRxDataContract
                    },

                    new WorkflowParameter
                    {
                        Name = ApplyAuthorization,
                        Value = applyAuthorization
                    },

                    new WorkflowParameter
                    {
                        Name = PostDatedDispense,
                        Value = postDatedDispense
                    },

                    new WorkflowParameter
                    {
                        Name = PrescriptionStatusChangeDataContractRequest,
                        Value = prescriptionStatusChangeDataContract
                    },

                    new WorkflowParameter
                    {
                        Name = IsResendClaimParameter,
                        Value = isResendClaim
                    },

                    new WorkflowParameter
                    {
                        Name = WorkflowRequestDefinition.PrescriptionTxNumberParameter,
                        Value = prescriptionTxNumber.ToString(CultureInfo.InvariantCulture)
                    },

                    new WorkflowParameter
                    {
                        Name = UseOldRamqNumber,
                        Value = useOldRamqNumber
                    },

                    new WorkflowParameter()
                    {
                        Name = UpdatePrescriptionOptionDataContract,
                        Value = updatePrescriptionOption
                    }
            };
        }
    }
}
