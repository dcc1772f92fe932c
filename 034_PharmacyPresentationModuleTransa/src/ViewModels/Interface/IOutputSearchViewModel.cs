using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels.Interface
{
    /// <summary>
    /// Search over dispensed outputs, limited by status to what the user has the right to see.
    /// </summary>
    public interface IOutputSearchViewModel : IAutoCompleteSearchViewModel<SearchResultOutputDataContract>
    {
        /// <summary>
        /// The set of statuses the user possesses the right to search for and view.
        /// </summary>
        OutputStatus[] SearchedOutputStatuses { get; set; }
    }
}
