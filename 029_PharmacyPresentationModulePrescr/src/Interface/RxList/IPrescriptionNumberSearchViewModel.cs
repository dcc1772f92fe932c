/*
 * Search view model over prescription number records. It adds an explicit search trigger, a
 * variant tied to Rx profile loading, and clearing of the search text.
 */
using Infrastructure.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface.RxList
{
    public interface IPrescriptionNumberSearchViewModel : IBaseSearchViewModel<PrescriptionNumberDataContract>
    {
        void DoPrescriptionNumberSearch();
        void DoPrescriptionNumberSearchOnRxProfileLoading(bool loading);
        void ClearSearchString();
    }
}
