namespace Pharmacy.Presentation.Module.ProfessionalService.Controllers
{
    using System;
    using System.Collections.Generic;
    using Infrastructure.Proxy;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;

    public class ProfessionalServiceListController : IProfessionalServiceListController
    {
        /// <summary>
        /// Index 0 handles list reads and index 1 handles single reads. Keep the indices in sync
        /// with this list.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            "ProfessionalServiceListController.GetProfessionalServices",
            "ProfessionalServiceListController.ReadProfessionalService");
        protected readonly Func<IProfessionalServiceSimpleClient> ProfessionalServiceClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfessionalServiceListController"/> class.
        /// </summary>
        /// <param name="professionalServiceClient">Represent a method to get the professional service client</param>
        public ProfessionalServiceListController(Func<IProfessionalServiceSimpleClient> professionalServiceClient)
        {
            this.ProfessionalServiceClient = professionalServiceClient;
        }

        /// <summary>
        /// Gets the professional services.
        /// </summary>
        /// <param name="getProfessionalServicesDataContract">Represent the get professional service data contract</param>
        /// <param name="selectedProfessionalServiceDataContract">Represent the selected professional service data contract</param>
        /// <param name="callback">Represent the callback</param>
        public void GetProfessionalServices(GetProfessionalServicesDataContract getProfessionalServicesDataContract, ProfessionalServiceDataContract selectedProfessionalServiceDataContract, Action<ProfessionalServicesDataContract, ProfessionalServiceDataContract> callback)
        {
            // The selected service is captured and passed back unchanged, so the caller can
            // restore the selection after the list reloads.
            QueueableControllers[0].Enqueue(getProfessionalServicesDataContract, this.GetProfessionalServices, r => callback(r, selectedProfessionalServiceDataContract));
        }

        /// <summary>
        /// Gets the professional services group.
        /// </summary>
        /// <param name="getProfessionalServicesDataContract">Represent the get professional service data contract</param>
        /// <returns>The <see cref="ProfessionalServicesDataContract"/></returns>
        public ProfessionalServicesDataContract GetProfessionalServicesGroup(GetProfessionalServicesDataContract getProfessionalServicesDataContract)
        {
            return this.GetProfessionalServices(getProfessionalServicesDataContract);
        }

        /// <summary>
        /// Gets the professional services.
        /// </summary>
        /// <param name="getProfessionalServicesDataContract">Represent the get professional service data contract</param>
        /// <returns>The <see cref="ProfessionalServicesDataContract"/></returns>
        private ProfessionalServicesDataContract GetProfessionalServices(GetProfessionalServicesDataContract getProfessionalServicesDataContract)
        {
            return this.ProfessionalServiceClient.Invoke().GetProfessionalServices(getProfessionalServicesDataContract);
        }

        /// <summary>
        /// Read the professional service.
        /// </summary>
        /// <param name="uniqueId">Represent the unique identifier</param>
        /// <param name="callback">Represent the callback</param>
        public void ReadProfessionalService(System.Guid uniqueId, Action<ProfessionalServiceDataContract> callback)
        {
            QueueableControllers[1].Enqueue(uniqueId, this.ReadProfessionalService, callback);
        }

        /// <summary>
        /// Read the professional service.
        /// </summary>
        /// <param name="uniqueId">Represent the unique identifier</param>
        private ProfessionalServiceDataContract ReadProfessionalService(System.Guid uniqueId)
        {
            return this.ProfessionalServiceClient.Invoke().ReadProfessionalService(uniqueId);
        }

        /// <summary>
        /// Get the professional service count.
        /// </summary>
        /// <param name="patientId">Represent the patient unique identifier</param>
        /// <param name="callback">Represent the callback</param>
        public void GetProfessionalServiceCount(System.Guid patientId, Action<int> callback)
        {
            // A new queue is created on each call, so count requests are never serialised with one
            // another.
            var countQueue = new QueueableController("ProfessionalServiceListController.GetProfessionalServiceCount", true, 0);

            countQueue.Enqueue(patientId, this.GetProfessionalServiceCountCallBack, callback);
        }

        /// <summary>
        /// Get the professional service count.
        /// </summary>
        /// <param name="patientId">Represent the patient unique identifier</param>
        /// <returns>The professional service count</returns>
        private int GetProfessionalServiceCountCallBack(System.Guid patientId)
        {
            return this.ProfessionalServiceClient.Invoke().GetProfessionalServicesCount(patientId);
        }
    }
}
