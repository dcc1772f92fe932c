/*
 * A Prism event with no data; publishing it alone is the signal.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;

    public class ResetIsResetDetailPricingPricingPolicyEvent : CompositePresentationEvent<ResetIsResetDetailPricingPricingPolicyEvent>
    {
    }
}
