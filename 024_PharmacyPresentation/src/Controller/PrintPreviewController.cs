/*
 * Sends a printing queue to the prescription service as a queued request: Print enqueues it with
 * RequestPrint and a callback that ignores the empty result.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Controller
{
    public class PrintPreviewController : IPrintPreviewController
    {
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;

        /// <summary>
        /// Static and filled by the constructor, so the entry at index 0, which Print uses, is the
        /// one added by the first instance created.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = 
            new List<QueueableController>(1);

        public PrintPreviewController(Func<IPrescriptionServiceSimpleClient> prescriptionClient)
        {
            PrescriptionClient = prescriptionClient;
            QueueableControllers.Add(new QueueableController("PrintPreviewController.Print", false, 0));
        }

        public void Print(PrintingQueueDataContract printQueue)
        {
            QueueableControllers[0].Enqueue(printQueue, RequestPrint, a => { });
        }

        private EmptyDataContract RequestPrint(PrintingQueueDataContract printQueue)
        {
            PrescriptionClient().Print(printQueue);
            return new EmptyDataContract();
        }
    }
}
