/*
 * Declares an autocomplete search over clinical service subtypes, with flags for prescription
 * creation and for creation being disabled.
 */
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IClinicalServiceTypeSearchViewModel :
        IAutoCompleteSearchViewModel<ClinicalServiceSubTypeDataContract>
    {
        bool IsCreatingPrescription
        {
            get;
            set;
        }

        bool IsDisabledCreation
        {
            get;
            set;
        }
    }
}
