/*
 * Looks up a receipt by its number through the patient service, queueing the lookup on the single
 * queueable this class registers and returning the receipt through a callback.
 */
using System;
using Infrastructure.Common.Context;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Receipt;
using Pharmacy.Presentation.Controller;
using System.Collections.Generic;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class ReceiptController : IReceiptController
    {
        /// <summary>
        /// Invoked for each lookup rather than holding one client.
        /// </summary>
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;

        public ReceiptController(Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _patientClientFactory = patientClientFactory;
        }

        #region [ Queueables ]

        static readonly List<QueueableController> QueueableControllers = QueueableController.InitList(
            typeof(ReceiptController).Name + ("." + nameof(SearchReceiptByNumber))
        );

        #endregion [ Queueables ]

        #region [ Get Receipt By Number ]


        public void SearchReceiptByNumber(long number, Action<ReceiptDataContract> callback)
        {
            // Index 0 is the only entry in the list above; the private overload makes the call,
            // and its result is passed to callback.
            QueueableControllers[0].Enqueue(number, SearchReceiptByNumber, callback);
        }

        private ReceiptDataContract SearchReceiptByNumber(long number)
        {
            return _patientClientFactory().SearchReceiptByNumber(number);
        }

        #endregion [ Get Receipt By Number ]
    }
}
