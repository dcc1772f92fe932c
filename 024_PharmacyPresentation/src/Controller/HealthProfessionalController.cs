/*
 * Searches health professionals and reads lists of them by id through the pharmacy CDM service,
 * delivering results to callbacks. Searches pass through one static SearchController and list
 * reads through one static queue, both shared by every instance.
 * CancelReadListOfHealthProfessionals acts on that queue.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller.Interfaces;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public class HealthProfessionalController : IHealthProfessionalController
    {
        private static readonly SearchController SearchController = new SearchController();
        private readonly Func<IPharmacyCdmServiceSimpleClient> _cdmClientFactory;
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "HealthProfessionalController.ReadListOfHealthProfessionals");

        public HealthProfessionalController(Func<IPharmacyCdmServiceSimpleClient> cdmClientFactory)
        {
            _cdmClientFactory = cdmClientFactory;
        }

        public void SearchHealthProfessionals(HealthProfessionalSearchCriteriaDataContract searchCriteria,
            Action<AggregateSearchResultDataContract<HealthProfessionalDataContract>> callback)
        {
            // The private overload below is the worker that runs the service search; the trailing
            // false is passed to Search as is.
            SearchController.Search(searchCriteria, SearchHealthProfessionals, callback, false);
        }

        private AggregateSearchResultDataContract<HealthProfessionalDataContract> SearchHealthProfessionals(
            HealthProfessionalSearchCriteriaDataContract searchCriteria)
        {
            return _cdmClientFactory.Invoke().SearchHealthProfessional(searchCriteria);
        }

        /// <summary>
        /// Read a list of Health Professional
        /// </summary>
        /// <param name="request"></param>
        /// <param name="callback"></param>
        public void ReadListOfHealthProfessionals(GuidListDataContract request, Action<IEnumerable<HealthProfessionalDataContract>> callback)
        {
            QueueableControllers[0].Enqueue(request, ReadListOfHealthProfessionals, callback);
        }

        /// <summary>
        /// Returns an array, which fits the IEnumerable that the public callback expects.
        /// </summary>
        private HealthProfessionalDataContract[] ReadListOfHealthProfessionals(GuidListDataContract request)
        {
            return _cdmClientFactory.Invoke().ReadListOfHealthProfessionals(request);
        }

        public void CancelReadListOfHealthProfessionals()
        {
            // Acts on the static list queue shared by list reads from every instance.
            QueueableControllers[0].Cancel();
        }
    }
}
