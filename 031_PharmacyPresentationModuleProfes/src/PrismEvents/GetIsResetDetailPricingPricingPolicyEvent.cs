/*
 * A Prism event, its own payload type, carrying one flag for resetting the detail pricing policy.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;

    public class GetIsResetDetailPricingPricingPolicyEvent : CompositePresentationEvent<GetIsResetDetailPricingPricingPolicyEvent>
    {
        public bool IsResetDetailPricingPricingPolicy { get; set; }
    }
}
