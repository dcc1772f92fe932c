/*
 * Contract for one row of a compound's composition grid, which persists a composition data
 * contract and holds the pack state, the prepared quantity and a reference back to its grid view
 * model.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrescriptionCompoundGridViewItemModel : IGridViewItemModel<PrescriptionCompoundCompositionDataContract>, IPersistenceService<PrescriptionCompoundCompositionDataContract>
    {
        /// <summary>
        /// Takes the chosen product and pack plus an async flag, and returns a bool.
        /// </summary>
        bool SetPrescriptionCompoundData(ProductSearchResultDataContract selectedProduct, PackSearchResultDataContract selectedPack, bool async);
        void UpdateTotalCost();

        bool PackInactive { get; set; }
        bool PackOnError { get; set; }
        string PackOnErrorText { get;  }
        decimal QtyPrepared { get; set; }

        void SetCurrentPrescriptionCompoundComposition(PrescriptionCompoundCompositionDataContract prescriptionCompoundCompositionDataContract);

        /// <summary>
        /// Takes a view parameter collection and returns an untyped object.
        /// </summary>
        object RefreshPrescriptionCompoundGridViewItemModel(Presentation.ViewportManager.ViewParameterCollection parameterCollection);
        void RefreshSpecialConsiderations(SpecialConsiderationDataContract[] specialConsiderations);
        void RefreshSpecialPrograms(SpecialProgramDataContract[] specialPrograms);
        bool IsModified { get; set; }

        IPrescriptionCompoundGridViewModel PrescriptionCompoundGridViewModel { get; set; }

        /// <summary>
        /// Takes an optional service date and whether the acquisition cost should be updated too.
        /// </summary>
        void UpdateCosts(System.DateTime? serviceDate, bool updateAcquisitionCost);
        PricingProductDataContract GetPricingProducts();

        void SetUnitCost(decimal unitCost);
    }
}
