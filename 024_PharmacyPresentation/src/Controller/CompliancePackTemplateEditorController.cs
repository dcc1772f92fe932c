/*
 * Builds compliance-pack print previews through the prescription service on one static queue
 * shared by all instances, and CancelPreview sets that queue's cancel flag.
 */
using System;
using System.Collections.Generic;
using Pharmacy.Presentation.Controller.Interfaces;
using Infrastructure.Common;
using System.ServiceModel;

using Pharmacy.Presentation.Extension;
using Infrastructure.Proxy;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Printing;
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.Controller
{
	public class CompliancePackTemplateEditorController : ICompliancePackTemplateEditorController
	{
		protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;
		private readonly IEventManager _eventManager;

		private static readonly List<QueueableController> QueueableControllers =
			QueueableController.InitList(
				"CompliancePackTemplateEditorController.GetPreview");

		public CompliancePackTemplateEditorController(Func<IPrescriptionServiceSimpleClient> prescriptionClient, IEventManager eventManager)
		{
			PrescriptionClient = prescriptionClient;
			_eventManager = eventManager;
		}

		public void GetPreview(Func<PrintCompliancePackParamDataContract> getPrintingDataContractFunction, Action<PrintingQueueDataContract> callbackAction)
		{
			QueueableControllers[0].Enqueue(getPrintingDataContractFunction, GetPreview, callbackAction);
		}

		private PrintingQueueDataContract GetPreview(
			Func<PrintCompliancePackParamDataContract> getPrintingDataContractFunction)
		{
            // The caller's function builds the contract inside the queued work, and the cancel
            // flag is checked only after it returns. A preview cancelled while building therefore
            // skips the service call and yields null.
            var printingCompliancePack = getPrintingDataContractFunction.Invoke();

			if (QueueableControllers[0].IsCancellationRequested)
			{
				return null;
			}

			return PrescriptionClient.Invoke().GetPrintingQueueDataContract(printingCompliancePack);
		}

		/// <summary>
		/// Sets the cancel flag that GetPreview checks after building its contract.
		/// </summary>
		public void CancelPreview()
		{
			QueueableControllers[0].Cancel();
		}

	}
}
