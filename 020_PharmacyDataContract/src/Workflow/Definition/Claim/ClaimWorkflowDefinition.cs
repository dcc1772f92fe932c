/*
 * Abstract base for claim workflows that holds shared names. These are the provider claim
 * notification request and the parameter names for prescription service and professional service
 * data, used by subclasses such as ReversalClaimWorkflowDefinition.
 */
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Claim
{
   public abstract class ClaimWorkflowDefinition : EmptyWorkflowDefinition
   {
      public const string ProviderClaimNotificationRequest = "Claim.ClaimClaimNotification";
      #region Parameters

      public const string PrescriptionServiceDataContractParameter = "PrescriptionServiceParam";

      public const string ProfessionalServiceDataContractParameter = "ProfessionalServiceParam";

      #endregion
   }
}
