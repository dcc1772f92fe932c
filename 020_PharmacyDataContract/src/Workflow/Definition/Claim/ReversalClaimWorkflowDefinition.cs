/*
 * Defines the claim reversal workflow: type ReversalClaim, name "ReversalClaimService", priority
 * 2. Its constructor registers the two reversal preview requests and three inputs: prescription
 * service, professional service and a delete flag. The first two inputs reuse parameter names
 * inherited from ClaimWorkflowDefinition. It also adds one boolean result. The delete confirmation
 * request name declared here is registered by ClaimViewerBaseWorkflowDefinition, not by this
 * constructor.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Workflow.Definition.Claim
{
   public class ReversalClaimWorkflowDefinition : ClaimWorkflowDefinition
   {
      public const string ReversalClaimActivityName = "ReversalClaim";
      public const string PreviewClaimRequestRequest = "Claim.Reversal.PreviewClaimRequest";
      public const string PreviewClaimResponseRequest = "Claim.Reversal.PreviewClaimResponse";
      public const string DeleteConfirmationRequest = "Claim.Reversal.DeleteConfirmationRequest";   
      public const string IsDeletePrescriptionServiceParameter = "IsDeletePrescriptionServiceParam";
      public const string ReversalRefusedAndCancelledParameter = "ReversalRefusedAndCancelledParam";
   
      public override WorkflowType Type
      {
         get
         {
            return WorkflowType.ReversalClaim;
         }
      }
      public ReversalClaimWorkflowDefinition()
      {
         RequestCollection.Add( new WorkflowDataRequest
         {
            Name = PreviewClaimRequestRequest,
            Type = typeof(ClaimMessageDataContract)
         });
      
         RequestCollection.Add( new WorkflowDataRequest
         {
            Name = PreviewClaimResponseRequest,
            Type = typeof(ClaimResponseDataContract)
         });
      
         // Parameter name comes from the base class, so every claim workflow uses the same key for
         // this input.
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = PrescriptionServiceDataContractParameter,
            ValueType = typeof(PrescriptionServiceDataContract)
         });
            
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = ProfessionalServiceDataContractParameter,
            ValueType = typeof(ProfessionalServiceDataContract)
         });
         
         // Boolean input, declared with the same name as the IsDeletePrescriptionServiceParameter
         // constant.
         ParameterCollection.Add(new ParameterDefinition
         {
            Name = IsDeletePrescriptionServiceParameter,
            ValueType = typeof(bool)
         });
         
         // Goes into ResultCollection rather than ParameterCollection, which marks it as an output
         // of the workflow.
         ResultCollection.Add(new ParameterDefinition
         {
            Name = ReversalRefusedAndCancelledParameter,
            ValueType = typeof(bool)
         });
      }
      public override string WorkflowName
      {
         get
         {
            return "ReversalClaimService";
         }
      }
      /// <summary>
      /// Same priority value as the ResendPrescription and UserPreference definitions.
      /// </summary>
      public override short WorkflowPriority
      {
         get { return 2; }
      }
   }
}
