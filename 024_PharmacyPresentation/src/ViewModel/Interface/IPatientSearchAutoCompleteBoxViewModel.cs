using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Search;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IPatientSearchAutoCompleteBoxViewModel.
    /// </summary>
    public interface IPatientSearchAutoCompleteBoxViewModel : IAutoCompleteSearchViewModel<PatientSearchResultDataContract>
    {
        /// <summary>
        /// Flag that determine if box will show inactive family members
        /// </summary>
        bool ShowFamilyMembers { get; set; }
    }
}
