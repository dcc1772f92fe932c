/*
 * Holds only string constants: the provider claim activity name, request names sharing the
 * "Claim.Claim." prefix, and an output variable name. Other definitions such as
 * ClaimViewerBaseWorkflowDefinition register requests under these names.
 */
namespace Pharmacy.DataContract.Workflow.Definition.Claim
{
   public class ProviderClaimWorkflowDefinition
   {
      public const string ProviderClaimActivityName = "Claim";
      public const string PreviewClaimRequestRequest = "Claim.Claim.PreviewClaimRequest";
      public const string PreviewClaimResponseRequest = "Claim.Claim.PreviewClaimResponse";
      public const string AskWaiveAndDiscountClaimRequest = "Claim.Claim.AskWaiveAndDiscountRequest";
      public const string WaiveAndDiscountNotificationRequest = "WaiveAndDiscountNotificationRequest";
   
      //Output variable
      public const string EditModeResult = "EditModeResult";
   }
}
