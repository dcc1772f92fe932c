/*
 * Declares operations on saved MarChart printing preferences and on producing a print preview.
 */
using Pharmacy.DataContract.Printing;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IMedicationAdministrationRecordController
    {
        void SaveMarChartPrintingPreference(PrintingMedicationAdministrationRecordParamDataContract data);
        void DeleteMarChartPrintingPreference(Guid printingPreferenceUniqueId);
        void ReloadMarChartPrintingPreferences();
        /// <summary>
        /// The caller supplies a function that returns the print parameters rather than the
        /// parameters themselves. The resulting print queue comes back through the callback, and
        /// CancelPreview takes no argument.
        /// </summary>
        void GetPreview(Func<PrintingMedicationAdministrationRecordParamDataContract> getPrintingDataContractFunction, Action<PrintingQueueDataContract> callbackAction);
        void CancelPreview();
    }
}
