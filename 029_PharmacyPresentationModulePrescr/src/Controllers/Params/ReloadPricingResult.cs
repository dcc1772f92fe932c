/*
 * Carries reloaded prices as two arrays: plain prices and prices by quantity.
 */
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReloadPricingResult
    {
        public PriceDataContract[] Prices { get; set; }
        public PriceByQuantityDataContract[] PricesByQuantity { get; set; }
    }
}
