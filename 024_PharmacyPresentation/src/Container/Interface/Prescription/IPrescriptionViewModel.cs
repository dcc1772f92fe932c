using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Detail values the prescription screen exposes to child view models, such as the import
    /// options screen.
    /// </summary>
    public interface IPrescriptionViewModel
    {
        /// <summary>
        /// Gets the disDetailInformationDisDrugName.
        /// </summary>
        string DisDetailInformationDisDrugName { get; }

        /// <summary>
        /// Gets the disDetailInformationDisProductIdentifier.
        /// </summary>
        string DisDetailInformationDisProductIdentifier { get; }

        /// <summary>
        /// Gets the disDetailInformationDisDrugContainerQuantity.
        /// </summary>
        string DisDetailInformationDisDrugContainerQuantity { get; }

        /// <summary>
        /// Gets the disDetailInformationDisDrugContainerType.
        /// </summary>
        string DisDetailInformationDisDrugContainerType { get; }

        /// <summary>
        /// Gets the disDetailInformationDisDrugFormDescription.
        /// </summary>
        string DisDetailInformationDisDrugFormDescription { get; }

        /// <summary>
        /// Gets the disDetailInformationDisDrugDescription.
        /// </summary>
        string DisDetailInformationDisDrugDescription { get; }

        /// <summary>
        /// Gets a value indicating whether [DisDetailInformationIsDisProductCompositionVisible].
        /// </summary>
        bool DisDetailInformationIsDisProductCompositionVisible { get; }

        /// <summary>
        /// True when the displayed product is a compound.
        /// </summary>
        bool DisDetailInformationIsDisProductCompound { get; }

        /// <summary>
        /// Ingredient rows for the displayed product.
        /// </summary>
        IEnumerable<IDisIngredientItemViewModel> DisDetailInformationDisDrugIngredientInterfaces { get; }

        /// <summary>
        /// Called by the other dispensing option grid when its selected compliance pack changes.
        /// </summary>
        void OtherDispensingOptionGridSelectedCompliancePackChanged(
            CompliancePackTypeModel compliancePackTypeModel);

        /// <summary>
        /// Recomputes where the dispensing options come from.
        /// </summary>
        void EvaluateDispensingOptionSource();
        /// <summary>
        /// Rebuilds the dispensing options from the given clinical information items.
        /// </summary>
        void UpdateDispensingOptions(ClinicalInformationItemDataContract[] clinicalInformationItems);
    }
}
