using System.Collections.Generic;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Module.Note.ViewModels
{
    /// <summary>
    /// The ISubjectSearchViewModel interface as implemented by the SubjectSearchAutoCompleteBoxViewModel.
    /// </summary>
    public interface ISubjectSearchViewModel: IAutoCompleteSearchViewModel<SubjectDataContract>
    {
        #region Methods

        /// <summary>
        /// Searches and returns the subject results.
        /// </summary>
        /// <returns></returns>
        List<SubjectDataContract> Results();

        #endregion Methods
    }
}
