/*
 * Holds the old and new compound composition for one preparation adjustment item.
 */
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IPreparationAdjustmentItemViewModel
    {
        PrescriptionCompoundCompositionDataContract NewComposition { get; set; }
        PrescriptionCompoundCompositionDataContract OldComposition { get; set; }
    }
}
