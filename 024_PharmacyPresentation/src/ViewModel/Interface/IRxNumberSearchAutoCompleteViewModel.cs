namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using
    using Pharmacy.DataContract.Search;
    using System;
    using Microsoft.Practices.Prism.ViewModel; 
    #endregion

    /// <summary>
    /// Defines the view model capable to search a Rx number.
    /// </summary>
    public interface IRxNumberSearchAutoCompleteViewModel : IAutoCompleteSearchViewModel<RxNumberSearchResultDataContract>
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
