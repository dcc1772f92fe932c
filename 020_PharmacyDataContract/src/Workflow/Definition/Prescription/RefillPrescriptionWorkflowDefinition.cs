/*
 * Defines the refill-prescription workflow. A constructor fills the milestone, request, parameter
 * and tag collections inherited from PrescriptionServiceWorkflowDefinitionBase, and the public
 * string constants supply most of the keys used there. Five milestones are named after
 * NotificationStep values: the first four are managed manually and the fifth requires claim and
 * perform. The request list pairs each key with the data type expected under it, mostly
 * WorkflowMessage, plus prescription service, DIS issue, preparation adjustment and monograph
 * contracts. Several request keys are not declared in this class and resolve to members inherited
 * from the base.
 */
using System;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// This workflow is respnsible for Refilling a Prescription
    /// </summary>
    public class RefillPrescriptionWorkflowDefinition : PrescriptionServiceWorkflowDefinitionBase
    {
        #region Fields

        #region DataContract key

        /// <summary>
        /// Key of the request that carries the prescription service being refilled. It is
        /// registered first in RequestCollection, wrapped in WorkingWorkflowDataContract.
        /// </summary>
        public const string PrescriptionServiceDataContractRequest = "Prescription.RefillPrescription.PrescriptionServiceDataContract";

        #endregion

        #region Workflow Message

        /// <summary>
        /// The first five renewal keys share the Prescription.RefillPrescription.WorkflowMessage
        /// prefix, followed by the constant name without its Request suffix; the value, not the
        /// constant name, is what gets matched.
        /// </summary>
        public const string ConfirmRenewalOnSameDayRequest = "Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalOnSameDay";

        public const string ConfirmRenewalOfExpiredPrescriptionRequest = "Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalOfExpiredPrescription";

        public const string ConfirmRenewalOfStopDateReachedPrescriptionRequest = "Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalOfStopDateReachedPrescription";

        public const string ConfirmRenewalMissingQuantityToRefillRequest = "Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalMissingQuantityToRefill";

        public const string ConfirmRenewalBeforeMinRefillIntervalRequest = "Prescription.RefillPrescription.WorkflowMessage.ConfirmRenewalBeforeMinRefillInterval";

        /// <summary>
        /// Unlike the five keys above, this one keeps the Request suffix in its value.
        /// </summary>
        public const string PreventRxRefillNonRefillablePrescriptionsRequest = "Prescription.RefillPrescription.WorkflowMessage.PreventRxRefillNonRefillablePrescriptionsRequest";

        public const string AlertPrescritionTranferRequiredRequest = "Prescription.RefillPrescription.WorkflowMessage.AlertPrescritionTranferRequired";

        public const string RefillConfirmationRequest = "Prescription.RefillPrescription.WorkflowMessage.RefillConfirmation";

        public const string RevertRefillRequest = "Prescription.RefillPrescription.WorkflowMessage.RevertRefill";

        #endregion

        #region Parameters

        /// <summary>
        /// Key of the only entry this class adds to ParameterCollection, typed
        /// WorkflowPrescriptionContextDataContract.
        /// </summary>
        public const string PrescriptionContextParameter = "PrescriptionContext";

        /// <summary>
        /// This output key and the next are not added to ParameterCollection by this constructor;
        /// they exist as shared key strings.
        /// </summary>
        public const string RefilledPrescriptionOutParameter = "RefilledPrescription";

        public const string ProceedWithRefillOutParameter = "ProceedWithRefill";
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Identifies this definition as the RefillPrescription workflow type; WorkflowName below
        /// is a separate string identifier.
        /// </summary>
        public override WorkflowType Type => WorkflowType.RefillPrescription;

        #endregion

        #region Methods

        #region DataContracts        

        public const string ServiceDateMustBeGreaterThanWrittenDateRequest = "Prescription.RefillPrescription.WorkflowMessage.ServiceDateMustBeGreaterThanWrittenDate";

        public const string ThirdPartyIsMissingForSpecialConsiderationRequest = "Prescription.RefillPrescription.WorkflowMessage.ThirdPartyIsMissingForSpecialConsideration";
        
        /// <summary>
        /// From here down to RefillDeniedForValidation, most keys are bare names without the dotted
        /// prefix used above. The denial, narcotic, opioid and send-to-account keys are registered
        /// as WorkflowMessage requests under these short names.
        /// </summary>
        public const string RefillDeniedForStoppedRx = "RefillDeniedForStoppedRx";

        public const string RefillDeniedForTransferredRx = "RefillDeniedForTransferredRx";

        public const string RefillDeniedForAdministrativeService = "RefillDeniedForAdministrativeService";

        public const string RefillDeniedForReferenceRx = "RefillDeniedForReferenceRx";

        public const string RefillDeniedForPackSizeLevel = "RefillDeniedForPackSizeLevel";

        public const string RefillDeniedPreviousServiceNotSigned = "RefillDeniedPreviousServiceNotSigned";

        public const string AskForRefillNarcotic = "AskForRefillNarcotic";

        public const string DoNotAllowRefillNarcotic = "DoNotAllowRefillNarcotic";

        public const string RefillOpioidDependencyValidation = "RefillOpioidDependencyValidation";

        public const string AskForSendToAccount = "AskForSendToAccount";

        public const string ConfirmUnmappedProductPackFromConversion = "ConfirmUnmappedProductPackFromConversion";

        /// <summary>
        /// Unlike the other keys in this group, this one uses the shared
        /// Prescription.WorkflowMessage prefix rather than the RefillPrescription one.
        /// </summary>
        public const string MandatoryCompoundingCategoryRequest = "Prescription.WorkflowMessage.MandatoryCompoundingCategory";

        public const string PrescriptionServiceToSelect = "Prescription.RefillPrescription.SourcePrescriptionServiceDataContract";

        public const string AskToSendNotificationRequest = "Prescription.RefillPrescription.WorkflowMessage.AskToSendNotification";

        public const string AskToSendNotificationWithDelayRequest = "Prescription.RefillPrescription.WorkflowMessage.AskToSendNotificationWithDelay";

        public const string ManageQtyMaxIssuedByServiceRequest = "Prescription.RefillPrescription.WorkflowMessage.ManageQtyMaxIssuedByService";

        public const string ProductLegalStatusChangedRequest = "Prescription.RefillPrescription.WorkflowMessage.ProductLegalStatusChangedRequest";

        public const string ValidateProceedAutoRefillRequest = "Prescription.RefillPrescription.WorkflowMessage.ValidateProceedAutoRefillRequest";

        public const string RefillDeniedForValidation = "RefillDeniedForValidation";

        #endregion

        #region Constructor

        /// <summary>
        /// This class fills its collections only in this constructor, so any new key must also be
        /// registered here to appear in them.
        /// </summary>
        public RefillPrescriptionWorkflowDefinition()
        {
            // Milestone names are the enum names of NotificationStep members converted with
            // ToString, so renaming an enum member changes the milestone name. The first four set
            // ManageMileStoneStateManually and give no SupportedMilestone.
            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = NotificationStep.Notification1.ToString(),
                    ManageMileStoneStateManually = true
                });

            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = NotificationStep.Notification2.ToString(),
                    ManageMileStoneStateManually = true
                });

            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = NotificationStep.Notification3.ToString(),
                    ManageMileStoneStateManually = true
                });

            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = NotificationStep.Notification4.ToString(),
                    ManageMileStoneStateManually = true
                });

            // The fifth notification milestone is the one that turns manual management off and
            // requires claim and perform.
            MilestoneCollection.Add(new ActivityDefinition
                {
                    Name = NotificationStep.Notification5.ToString(),
                    ManageMileStoneStateManually = false,
                    SupportedMilestone = MilestoneState.RequiresClaimAndPerform
                });

            #region Data

            // This payload is wrapped in WorkingWorkflowDataContract, whereas the update and DUR
            // requests below carry PrescriptionServiceDataContract unwrapped. A consumer must read
            // each key with the type registered for it.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = PrescriptionServiceDataContractRequest,
                Type = typeof(WorkingWorkflowDataContract<PrescriptionServiceDataContract>)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ConfirmRenewalOnSameDayRequest,
                Type = typeof(WorkflowMessage),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ConfirmRenewalOfExpiredPrescriptionRequest,
                Type = typeof(WorkflowMessage),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ConfirmRenewalOfStopDateReachedPrescriptionRequest,
                Type = typeof(WorkflowMessage),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ConfirmRenewalBeforeMinRefillIntervalRequest,
                Type = typeof(WorkflowMessage),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AlertPrescritionTranferRequiredRequest,
                Type = typeof(WorkflowMessage),
            });            

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillConfirmationRequest,
                Type = typeof(WorkflowMessage),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RevertRefillRequest,
                Type = typeof(WorkflowMessage),
            });
            
            // The key text carries the UpdatePrescriptionService prefix although it is registered
            // in the refill workflow; it is matched by exact string.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract",
                Type = typeof(PrescriptionServiceDataContract),
            });

            // SignOffNotificationRequest is not declared in this class, nor are
            // AskPreparationAdjustmentRequest, PreparationAdjustmentRequest, AddToWorkOrderRequest
            // and ProductChangedValidationRequest further down. They therefore resolve to
            // constants inherited from the base definition.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = SignOffNotificationRequest,
                Type = typeof(WorkflowMessage),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Pharmacy.Workflow.DIS.Activities.CreatePrescription.PrescriptionPickup",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ServiceDateMustBeGreaterThanWrittenDateRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ThirdPartyIsMissingForSpecialConsiderationRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedForAdministrativeService,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedForReferenceRx,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedForStoppedRx,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedForTransferredRx,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedForPackSizeLevel,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedPreviousServiceNotSigned,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillDeniedForValidation,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AskForRefillNarcotic,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = DoNotAllowRefillNarcotic,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefillOpioidDependencyValidation,
                Type = typeof(WorkflowMessage)
            });

            // The DUR request reuses PrescriptionServiceDataContract as its payload. The issue
            // management request next to it uses DisIssueManagementRequest from the DIS namespace.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "DIS.Prescription.DurRequest",
                Type = typeof(PrescriptionServiceDataContract)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "DIS.Prescription.DisAddIssueManagementRequest",
                Type = typeof(DisIssueManagementRequest)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AskPreparationAdjustmentRequest,
                Type = typeof(WorkflowMessage)
            });

            // This is the one request here whose payload is a response contract,
            // PreparationAdjustmentResponseDataContract. It is paired with the WorkflowMessage
            // just above that asks for the adjustment.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = PreparationAdjustmentRequest,
                Type = typeof(PreparationAdjustmentResponseDataContract)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AskForSendToAccount,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = MandatoryCompoundingCategoryRequest,
                Type = typeof(WorkflowMessage)
            });            

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AskToSendNotificationRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AskToSendNotificationWithDelayRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ProductLegalStatusChangedRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = AddToWorkOrderRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ValidateProceedAutoRefillRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ProductChangedValidationRequest,
                Type = typeof(WorkflowMessage)
            });

            // The last request carries a MonographEventDataContract from the Vigilance namespace
            // and is keyed by a literal.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.DisplayCounsellingSheetRequest",
                Type = typeof(MonographEventDataContract)
            });

            #endregion
            
            #region Parameter

            // PrescriptionContext is the only parameter this constructor declares. Unlike the
            // delete and update definitions, identifiers such as the Rx number are not separate
            // parameters here.
            ParameterCollection.Add(new ParameterDefinition
                                        {
                                            Name = PrescriptionContextParameter, 
                                            ValueType = typeof(WorkflowPrescriptionContextDataContract)
                                        });

            #endregion

            #region Workflow Tag Mappping

            // These are the same six tags, in the same order, as in the delete-service definition,
            // but here they are not paired with parameters of the same name.
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a fixed workflow name on every call.
        /// </summary>
        public override string WorkflowName
        {
            get { return "PrescriptionRefillPrescriptionService"; }
        }

        /// <summary>
        /// Realtime priority is cast to Int16 because the overridden property is typed Int16 rather
        /// than the enum.
        /// </summary>
        public override Int16 WorkflowPriority
        {
            get { return (Int16)WorkflowPriorityType.Realtime; }
        }
        #endregion

        #endregion
    }
}
