/*
 * Declares what a modal view model shows for one product pack: a nullable decimal the user can
 * edit, descriptive pack fields keyed by a Guid, and pack-size choices wrapped as EnumViewModel
 * items.
 */
using System.Collections.ObjectModel;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrescriptionPRAModalViewModel : IContainerViewModel
    {
        /// <summary>
        /// Null means no value has been entered, which is distinct from zero.
        /// </summary>
        decimal? CreatePRAValue { get; set; }
        bool IsCreatePraMandatory { get; }
        System.Guid ProductPackUniqueId { get; set; }
        string ProductName { get; set; }
        string MedicationStrength { get; set; }
        string MedicationForm { get; set; }
        string ProductIdentifier { get; set; }
        string MedicationPackSize { get; set; }
        string MedicationSupplier { get; set; }
        string MedicationPackagingFormat { get; set; }
        /// <summary>
        /// Read-only, so the implementation builds this string itself.
        /// </summary>
        string CalculateAcc { get; }
        bool IsPRAModalVisibleCompound { get; set; }
        PackSizeDataContract SelectedPackSize { get; set; }
        PackSizeDataContract BiggestPackSizeLevel { get; set; }
        ObservableCollection<EnumViewModel<PackSizeDataContract>> Formats { get; set; }
    }
}
