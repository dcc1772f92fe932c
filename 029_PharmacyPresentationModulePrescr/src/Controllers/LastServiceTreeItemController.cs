using System;
using System.Collections.Generic;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;

namespace Pharmacy.Presentation.Module.Prescription.Controllers
{
    /// <summary>
    /// Loads the service history of the prescription under a last-service item of the Rx list.
    /// </summary>
    public class LastServiceTreeItemController : ILastServiceTreeItemController
    {
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("LastServiceTreeItemController.LoadHistoryList");

        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        public LastServiceTreeItemController(Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            PrescriptionClient = prescriptionClient;
        }

        /// <summary>
        /// Reads the history summaries of the selected prescription in the background and adds them
        /// to the parameters handed to the callback.
        /// </summary>
        public void LoadHistoryList(RxListLoadParameters parameters, Action<RxListLoadParameters> callback)
        {
            QueueableControllers[0].Enqueue(parameters, LoadHistoryList, callback);
        }

        private RxListLoadParameters LoadHistoryList(RxListLoadParameters parameters)
        {
            var history = PrescriptionClient().GetPrescriptionServiceSummaryHistoryList(new PrescriptionServiceHistoryDataContract
            {
                UniqueId = parameters.SelectedPrescription.GetValueOrDefault(Guid.Empty),
                IncludeLastService = parameters.LoadingMode.HasFlag(RxListLoadParameters.LoadType.IncludeLastService)
            });

            if (history != null)
            {
                parameters.PrescriptionServiceSummaryCollection.AddRange(history);
            }

            return parameters;
        }
    }
}
