using System;
using System.Collections.Generic;
using Infrastructure.Proxy;
using Pharmacy.DataContract.DUR;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    /// <summary>
    /// Drug utilization review requests of the DUR result window, sent through the professional
    /// service. The three kinds share one queue, so Cancel stops whichever request is pending.
    /// </summary>
    public class DurController : IDurController
    {
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("DurController.RequestDrugUtilizationReview");

        protected readonly Func<IProfessionalServiceSimpleClient> ProfessionalServiceClient;

        public DurController(Func<IProfessionalServiceSimpleClient> professionalServiceClient)
        {
            ProfessionalServiceClient = professionalServiceClient;
        }

        public void RequestPartialDrugUtilizationReview(PartialDURRequestDataContract dataContract, Action<DURDataContract> callback)
        {
            QueueableControllers[0].Enqueue(dataContract, RequestPartialDrugUtilizationReview, callback);
        }

        private DURDataContract RequestPartialDrugUtilizationReview(PartialDURRequestDataContract dataContract)
        {
            return ProfessionalServiceClient().RequestPartialDrugUtilizationReview(dataContract);
        }

        public void RequestCompleteDrugUtilizationReview(CompleteDURRequestDataContract dataContract, Action<DURDataContract> callback)
        {
            QueueableControllers[0].Enqueue(dataContract, RequestCompleteDrugUtilizationReview, callback);
        }

        private DURDataContract RequestCompleteDrugUtilizationReview(CompleteDURRequestDataContract dataContract)
        {
            return ProfessionalServiceClient().RequestCompleteDrugUtilizationReview(dataContract);
        }

        public void RequestCustomDrugUtilizationReview(DURRequestDataContract dataContract, Action<DURDataContract> callback)
        {
            QueueableControllers[0].Enqueue(dataContract, RequestCustomDrugUtilizationReview, callback);
        }

        private DURDataContract RequestCustomDrugUtilizationReview(DURRequestDataContract dataContract)
        {
            return ProfessionalServiceClient().RequestCustomDrugUtilizationReview(dataContract);
        }

        public void Cancel()
        {
            QueueableControllers[0].Cancel();
        }
    }
}
