using Pharmacy.Presentation.Helpers;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;


namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IPatientThirdPartyCardSeachViewModel.
    /// </summary>
    public interface IPatientThirdPartyCardSeachViewModel : IAutoCompleteSearchViewModel<ThirdPartyAndCardSearchResultDataContract>
    {
        /// <summary>
        /// third party and it's cards holder IDs
        /// </summary>
        ObservableConcurrentCollection<InsuranceDataContract> InsuranceListWithCards { get; set; }

        /// <summary>
        /// search results as list of ThirdPartyAndCardSearchResultDataContract
        /// </summary>
        /// <returns>The search results.</returns>
        List<ThirdPartyAndCardSearchResultDataContract> Results();

    }
}
