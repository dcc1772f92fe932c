using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IPrescriberSearchViewModel.
    /// </summary>
    public interface IPrescriberSearchViewModel :IAutoCompleteSearchViewModel<SearchResultHealthProfessionalDataContract>
    { 
        /// <summary>
        /// Gets property IsCreatingPrescription.
        /// </summary>
        bool IsCreatingPrescription { get; set; }

        /// <summary>
        /// Indicator that will block the New option in the Where menu
        /// </summary>
        bool IsDisabledCreation { get; set; }
    }
}
