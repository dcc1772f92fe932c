/*
 * Declares an autocomplete search over medical condition contracts, with a callback that receives
 * the aggregate search result.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Pharmacy.Presentation.ViewModel.Interface;
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IReactionSearchViewModel : IAutoCompleteSearchViewModel<MedicalConditionDataContract>
    {
        void SearchCallback(AggregateSearchResultDataContract<MedicalConditionDataContract> result);
    }
}
