using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Note.Controllers
{
    /// <summary>
    /// Searches note subjects for the subject auto complete box through a shared search controller.
    /// </summary>
    public class SubjectSearchAutoCompleteBoxController : ISubjectSearchAutoCompleteBoxController
    {
        protected readonly Func<INoteServiceSimpleClient> NoteClient;

        /// <summary>
        /// One shared search controller slot, used for every instance of this class.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(1);

        #region Constructors

        public SubjectSearchAutoCompleteBoxController(Func<INoteServiceSimpleClient> noteClient)
        {
            NoteClient = noteClient;
        }

        #endregion

        #region ISubjectSearchAutoCompleteBoxController

        public void SearchSubject(SubjectSearchParametersDataContract searchCriteria, Action<AggregateSearchResultDataContract<SubjectDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(searchCriteria, SearchSubject, callback, direct);
        }

        #endregion

        public AggregateSearchResultDataContract<SubjectDataContract> SearchSubject(SubjectSearchParametersDataContract searchCriteria)
        {
            return NoteClient.Invoke().SearchSubject(searchCriteria);
        }
    }
}
