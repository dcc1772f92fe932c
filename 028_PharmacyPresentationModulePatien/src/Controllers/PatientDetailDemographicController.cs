/*
 * Loads a patient's establishment details through the pharmacy CDM service by queuing the request
 * on one static QueueableController and handing the result to a callback. Tag lookup does not use
 * the queue or the service. It answers at once with an empty array.
 */
using System;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Controller;
using Infrastructure.Proxy;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Tag;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientDetailDemographicController : IPatientDetailDemographicController
    {
        /// <summary>
        /// One static instance is shared by all controller instances, so their establishment reads
        /// all go through the same queue.
        /// </summary>
        private static readonly QueueableController QueueableController = new QueueableController("PatientDetailDemographicController.ReadEstablishment", true, 0);
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        public PatientDetailDemographicController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        public void ReadEstablishment(DataContractBase param, Action<EstablishmentDataContract> callback)
        {
            // Passes the private overload as the work item; param reaches it when the queue runs
            // the work.
            QueueableController.Enqueue(param, ReadEstablishment, callback);
        }
     
        public void ReadAllAvailableTagsForSourceId(DataContractBase param, Action<TagDataContract[]> callback)
        {
            // The callback runs synchronously on the caller's thread and always gets zero tags,
            // whatever param holds.
            callback.Invoke(new TagDataContract[] { });
        }

        private EstablishmentDataContract ReadEstablishment(DataContractBase dataContractBase)
        {
            // Only UniqueId is sent to the service. A null param throws here, when the queue runs
            // the work, not at enqueue time.
            return _pharmacyCdmClientFactory().ReadEstablishment(dataContractBase.UniqueId);
        }
    }
}
