/*
 * Declares lookups for monograph counts per product and for a patient's prescription summaries,
 * each delivering its result through a callback.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance.Enum;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    public interface IProfileSimulatorController
    {
        /// <summary>
        /// The callback receives counts keyed by MonographType.
        /// </summary>
        void GetMonographCount(string productIdentifier, Action<Dictionary<MonographType, int>> callback);
        void LoadPrescriptions(Guid patientUniqueId, Action<List<PrescriptionServiceSummaryDataContract>> callback);
    }
}
