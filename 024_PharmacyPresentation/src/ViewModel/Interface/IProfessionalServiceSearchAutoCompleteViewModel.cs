namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using System; 
    using Pharmacy.DataContract.Search; 
    #endregion

    /// <summary>
    /// Defines the view model capable to search the professional service.
    /// </summary>
    public interface IProfessionalServiceSearchAutoCompleteViewModel : IAutoCompleteSearchViewModel<ProfessionalServiceSearchResultDataContract>
    {
        /// <summary>
        /// Sets the patient unique.
        /// </summary>
        /// <value>
        /// The patient unique.
        /// </value>
        Nullable<Guid> PatientUniqueId { set; }
    }
}
