using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.DataContract.Enum;
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription.Enum;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Contract for the compound grid as a whole, which persists a compound data contract, exposes
    /// the compound's name, strength, form, sig, costs and totals, and is bound to a prescription
    /// data context.
    /// </summary>
    public interface IPrescriptionCompoundGridViewModel : IContainerViewModel, IPersistenceService<PrescriptionCompoundDataContract>
    {
        String CompoundName { get; set; }
        String CompoundStrength { get; set; }
        string MedicationForm { get; }
        string Sig { get; }
        bool IsExternallyPrepared { get; }

        decimal RxCost { get; }
        decimal AcquisitionCost { get; }

        decimal TotalPrepared { get; }
        decimal TotalBilled { get; }

        string PriceCode { get; }
        bool IsCustomizedPriceCode { get; }

        void OnLanguageChange(CultureInfo culture);
        /// <summary>
        /// When callers omit sync, it defaults to false.
        /// </summary>
        void AssignBinding(PrescriptionDataContext prescription, bool sync = false);
        /// <summary>
        /// Takes the standard third parties mapped to their unique ids.
        /// </summary>
        void UpdateThirdParties(Dictionary<StandardThirdParty, Guid> thirdParties);

        void UpdateCompoundCosts(IEnumerable<PrescriptionCompoundCompositionDataContract> compositions, DateTime? serviceDate);

        void UpdateCompoundPricing(PricingCalculationResultDataContract pricingCalculation, PrescriptionCompoundCompositionsDataContract compositions);

        /// <summary>
        /// Returns lists of pack coverages grouped under Guid keys.
        /// </summary>
        Dictionary<Guid, List<PackCoverageDataContract>> GetPackCoverages();
        /// <summary>
        /// Returns pricing input for the given compositions.
        /// </summary>
        PricingCalculationDataContract GetCompoundInformationsForPricing(IEnumerable<PrescriptionCompoundCompositionDataContract> compositions);
        /// <summary>
        /// Takes the compositions plus a list of extended compositions.
        /// </summary>
        void GatherPrescriptionCompoundComposition(PrescriptionCompoundCompositionsDataContract compositions, List<PrescriptionCompoundCompositionExtendedDataContract> compoundCompositionExtended);
        PatientInsurerType? PatientInsurerType { get;  }
        DateTime? GetServiceDate();
        /// <summary>
        /// The flag chooses whether the default price code is used.
        /// </summary>
        void CalculateCompoundPricing(bool useDefaultPriceCode);
        int GetCompoundCompositionCount();
        /// <summary>
        /// Takes an adjustment proportion, whether devices are included, and the product id of the
        /// modified item.
        /// </summary>
        void CalculateProratedQuantities(decimal adjustmentProportion, bool includeDevices, Guid modifiedItemProductUniqueId);
    }
}
