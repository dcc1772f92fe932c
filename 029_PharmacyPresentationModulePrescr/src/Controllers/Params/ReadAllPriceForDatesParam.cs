/*
 * Input to SetPrices. PricingProducts is filled in place. For each product, a matching
 * CompoundComposition entry and then Prices, keyed by pack id, are tried before the service. A
 * null ServiceDate means today.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Prescription.Controllers.Params
{
    public class ReadAllPriceForDatesParam
    {
        public List<PricingProductDataContract> PricingProducts { get; set; }
        public IEnumerable<PrescriptionCompoundCompositionDataContract> CompoundComposition { get; set; }
        public DateTime? ServiceDate { get; set; }
        public Dictionary<Guid, PriceDataContract[]> Prices { get; set; }
    }
}
