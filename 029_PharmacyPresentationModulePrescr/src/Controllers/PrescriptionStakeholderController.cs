/*
 * Serves stakeholder data for prescriptions. Sign-off list items are read at once from the CDM
 * data handler. Stakeholder types for a set of prescription service ids go through a static
 * queueable controller shared by every instance, with the private overload making the prescription
 * service call and the callback receiving its array.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    public class PrescriptionStakeholderController : IPrescriptionStakeholderController
    {
        protected readonly Func<ICdmDataHandler> CdmClient;

        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionService;

        public PrescriptionStakeholderController(Func<ICdmDataHandler> cdmClient, Func<IPrescriptionServiceSimpleClient> prescriptionService)
        {
            CdmClient = cdmClient;

            PrescriptionService = prescriptionService;
        }

        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PrescriptionStakeholderController.GetListStakeholderType");

        public SignOffListItemDataContract[] ReadSignOffListItems()
        {
            return CdmClient().ReadAllSignOffListItem();
        }

        /// <summary>
        /// The public overload only enqueues and passes the id list on as given. The private
        /// overload below calls GetStakeholderTypeForServices, and its result is the value the
        /// callback receives.
        /// </summary>
        public void GetListStakeholderType(List<Guid> prescriptionServiceUniqueIds, Action<StakeholderTypeForServicesDataContract[]> callback) 
        {
            QueueableControllers[0].Enqueue(prescriptionServiceUniqueIds, GetListStakeholderType, callback); 
        }

        private StakeholderTypeForServicesDataContract[] GetListStakeholderType(List<Guid> prescriptionServiceUniqueIds)
        {
            return PrescriptionService().GetStakeholderTypeForServices(prescriptionServiceUniqueIds);
        }
    }
}
