/*
 * Reads the status of external providers from the CDM service, either all at once or for one
 * provider by unique id. The callback overload queues the read on a shared QueueableController
 * slot. It supplies null as the criteria together with a private overload that ignores that
 * criteria, so the queued work ends in the same service call as the synchronous read.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    public class ProviderStatusController : IProviderStatusController
    {
        protected readonly System.Func<IPharmacyCdmServiceSimpleClient> CdmClient;
        public ProviderStatusController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        #region Search Controller

        /// <summary>
        /// Static, so this single named slot is shared by all instances.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
        "ProviderStatusController.GetProvidersStatusInformation"
        );

        public IEnumerable<ExternalProviderStatusDataContract> GetProvidersStatusInformation()
        {
            return CdmClient().ReadExternalProvidersStatus();
        }

        public ExternalProviderStatusDataContract GetProviderStatusInformation(Guid externalProviderUniqueId)
        {
            return CdmClient().ReadExternalProviderStatus(externalProviderUniqueId);
        }

        /// <summary>
        /// Exists only to match the criteria-taking delegate that Enqueue expects; the argument is
        /// ignored.
        /// </summary>
        private IEnumerable<ExternalProviderStatusDataContract> GetProvidersStatusInformation(object criteria)
        {
            return GetProvidersStatusInformation();
        }

        public void GetProvidersStatusInformation(System.Action<IEnumerable<ExternalProviderStatusDataContract>> callback)
        {
            const int getPharmacyLinksStatusInformationMethod = 0;
            QueueableControllers[getPharmacyLinksStatusInformationMethod].Enqueue<object, IEnumerable<ExternalProviderStatusDataContract>>
                (null, GetProvidersStatusInformation, callback);
        }
        #endregion Search Controller
    }
}
