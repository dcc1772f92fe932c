/*
 * Declares the single call the subject search view model makes: criteria plus a callback that
 * receives aggregated subject results, with the direct flag passed through.
 */
using System;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Note;

namespace Pharmacy.Presentation.Module.Note.Controllers.Interfaces
{
    public interface ISubjectSearchAutoCompleteBoxController
    {
        void SearchSubject(SubjectSearchParametersDataContract searchCriteria, Action<AggregateSearchResultDataContract<SubjectDataContract>> callback, bool direct);
    }
}
