/*
 * Abstract base definition whose constructor registers every named data request a claim viewer
 * workflow may raise. Each request is paired with the type of data it carries. It also adds one
 * notification step. Some names come from constants in ProviderClaimWorkflowDefinition,
 * ReversalClaimWorkflowDefinition and ClaimWorkflowDefinition, so changing those constants changes
 * the names registered here. Others are string literals found only here. Subclass constructors run
 * after this one, so they start with these entries already present.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Workflow.Definition.Claim
{
   public abstract class ClaimViewerBaseWorkflowDefinition : EmptyWorkflowDefinition
   {
      protected ClaimViewerBaseWorkflowDefinition()
      {
         // Provider and reversal previews use different names ("Claim.Claim." and
         // "Claim.Reversal." prefixes) with the same types, so both pairs can coexist in one
         // collection.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ProviderClaimWorkflowDefinition.PreviewClaimRequestRequest,
            Type = typeof (ClaimMessageDataContract)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ProviderClaimWorkflowDefinition.PreviewClaimResponseRequest,
            Type = typeof (ClaimResponseDataContract)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ReversalClaimWorkflowDefinition.PreviewClaimRequestRequest,
            Type = typeof (ClaimMessageDataContract)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ReversalClaimWorkflowDefinition.PreviewClaimResponseRequest,
            Type = typeof (ClaimResponseDataContract)
         });

         // Literal names such as this one have no shared constant in the shown code. The spelling
         // must match wherever the request is raised.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "Prescription.WorkflowMessage.AskForClaiming",
            Type = typeof (WorkflowMessage)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ProviderClaimWorkflowDefinition.AskWaiveAndDiscountClaimRequest,
            Type = typeof (WaiveClaimResponseDataContract)
         });

         // Several notification requests share WorkflowManageNotificationRequest as their type, so
         // only the name tells them apart.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "CancelReasonNotificationRequest",
            Type = typeof (WorkflowManageNotificationRequest)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "Prescription.AACPriceRequest",
            Type = typeof (WorkflowManageNotificationRequest)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ClaimWorkflowDefinition.ProviderClaimNotificationRequest,
            Type = typeof (WorkflowManageNotificationRequest)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "Prescription.WorkflowMessage.TorsaTroErrorRequest",
            Type = typeof (WorkflowMessage)
         });

         // ReversalClaimWorkflowDefinition declares this name but registers only its two preview
         // requests, so the delete confirmation is registered here.
         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = ReversalClaimWorkflowDefinition.DeleteConfirmationRequest,
            Type = typeof (WorkflowMessage)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "ReceiptNotificationRequest",
            Type = typeof (WorkflowManageNotificationRequest)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "NmsDeleteConfirmationRequest",
            Type = typeof (WorkflowMessage)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "Prescription.WorkflowMessage.ReasonPrescriptionRequest",
            Type = typeof (WorkflowMessage)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "Prescription.WorkflowMessage.SendToDispenserRequest",
            Type = typeof (WorkflowMessage)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "RemainingRefillsForRamqValidation",
            Type = typeof (WorkflowMessage)
         });

         RequestCollection.Add(new WorkflowDataRequest
         {
            Name = "Prescription.WorkflowMessage.ConfirmInitialMeetingRequest",
            Type = typeof (WorkflowMessage)
         });

         // Pairs the medication-inaccessible claim notification with the receipt step.
         NotificationStepCollection.Add(NotificationIdentifier.NotificationClaimMedicationInaccessible, 
                                        NotificationStep.ForReceipt);
      }
   }
}
