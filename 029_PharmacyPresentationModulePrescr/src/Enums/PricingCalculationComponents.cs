/*
 * Bit flags naming pricing components; they combine, e.g. PharmacistFee | TotalCost = 6.
 */
using System;

namespace Pharmacy.Presentation.Module.Prescription.Enums
{
   [Flags]
    public enum PricingCalculationComponents 
    {
        None = 1,
        PharmacistFee = 2,
        TotalCost = 4,
        CompliancePackFee = 8,
        SpecialServiceFee = 16
    }
}
