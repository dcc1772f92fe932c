/*
 * Manages MAR chart printing preferences and print previews through the prescription service. Two
 * static queues, shared by all instances, keep the work apart. Index 0 reloads the preference list
 * and publishes it as a LoadPrintingPreferenceListEvent; index 1 builds previews, which
 * CancelPreview can cancel. Saving or deleting a preference calls the service directly and then
 * triggers the reload, so subscribers get the new list.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using Infrastructure.Proxy;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Controller
{
    public class MedicationAdministrationRecordController : IMedicationAdministrationRecordController
    {
        protected readonly Func<IPrescriptionServiceSimpleClient> PrescriptionClient;
        private readonly IEventManager _eventManager;

        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "MedicationAdministrationRecordController.ReloadMarChartPrintingPreferences", "MedicationAdministrationRecordController.GetPreview");

        public MedicationAdministrationRecordController(
            Func<IPrescriptionServiceSimpleClient> prescriptionClient,
            IEventManager eventManager)
        {
            PrescriptionClient = prescriptionClient;
            _eventManager = eventManager;
        }

        public void ReloadMarChartPrintingPreferences()
        {
             // The empty string only satisfies the worker's one-argument signature; each published
             // event gets a fresh UniqueId.
             QueueableControllers[0].Enqueue("", ReloadMarChartPrintingPreferences, (result) =>
                {
                    _eventManager.Publish(new LoadPrintingPreferenceListEvent()
                    {
                        UniqueId = Guid.NewGuid(),
                        PrintingPreferences = result
                    });
                });
        }

        private PrintingMedicationAdministrationRecordParamDataContract[] ReloadMarChartPrintingPreferences(string empty)
        {
            return PrescriptionClient.Invoke().ReadAllMarChartPrintingPreferences();
        }

        public void GetPreview(
            Func<PrintingMedicationAdministrationRecordParamDataContract> getPrintingDataContractFunction,
            Action<PrintingQueueDataContract> callbackAction)
        {
            QueueableControllers[1].Enqueue(getPrintingDataContractFunction, GetPreview, callbackAction);
        }

        private PrintingQueueDataContract GetPreview(
            Func<PrintingMedicationAdministrationRecordParamDataContract> getPrintingDataContractFunction)
        {
            // The caller's function builds the contract first. A cancel requested during that step
            // is caught here, and the preview returns null without calling the service.
            var printingCompliancePack = getPrintingDataContractFunction.Invoke();

            if (QueueableControllers[1].IsCancellationRequested)
            {
                return null;
            }

            return PrescriptionClient.Invoke().GetPrintingQueueDataContract(printingCompliancePack);
        }

        public void CancelPreview()
        {
            // Calls Cancel only on the preview queue, leaving the reload queue at index 0 alone.
            QueueableControllers[1].Cancel();
        }

        public void SaveMarChartPrintingPreference(PrintingMedicationAdministrationRecordParamDataContract data)
        {
            PrescriptionClient.Invoke().SaveMarChartPrintingPreference(data);
            // The list is reloaded after the save, so listeners receive a list that includes the
            // saved preference.
            ReloadMarChartPrintingPreferences();
        }

        public void DeleteMarChartPrintingPreference(Guid printingPreferenceUniqueId)
        {
            PrescriptionClient.Invoke().DeletePrintingPreference(printingPreferenceUniqueId);
            // Uses the same DeletePrintingPreference service call as compliance-pack templates,
            // then reloads the MAR list.
            ReloadMarChartPrintingPreferences();
        }
    }
}
