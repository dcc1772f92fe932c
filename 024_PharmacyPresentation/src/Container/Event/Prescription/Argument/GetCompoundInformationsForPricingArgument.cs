/*
 * Holds a single settable pricing calculation contract, which is null until assigned.
 */
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class GetCompoundInformationsForPricingArgument
    {
        public PricingCalculationDataContract PricingCalculationDataContract { get; set; }
    }
}
