using System;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Converts between prescription summaries and full service records, and decides whether a
    /// prescription exists only in the provincial drug system (DIS). Most members take the active
    /// province because one summary shape is shared by several provinces. Implementations must keep
    /// the summary-to-contract and contract-to-summary conversions consistent with each other.
    /// </summary>
    public interface IPrescriptionServiceSummaryHelper
    {
        #region === Summary ===

        /// <summary>
        ///     Converts the modelContext to PrescriptionDataContext.
        /// </summary>
        /// <param name="prescriptionSummary">The modelContext.</param>
        /// <returns>
        ///     A PrescriptionDataContext
        /// </returns>
        PrescriptionDataContext ConvertDisSummaryToDataContext(PrescriptionServiceSummaryDataContract prescriptionSummary, EnumCanadaProvince activeProvince);

        /// <summary>
        ///     Converts the specified prescription summary to PrescriptionServiceDataContract.
        /// </summary>
        /// <param name="prescriptionSummary">The prescription summary.</param>
        /// <param name="activeProvince">The active province.</param>
        /// <returns>
        ///     A PrescriptionServiceDataContract.
        /// </returns>
        PrescriptionServiceDataContract ConvertDisPrescription(PrescriptionServiceSummaryDataContract prescriptionSummary, EnumCanadaProvince activeProvince);

        /// <summary>
        ///     Converts the specified loaded summary to a PrescriptionServiceDataContract.
        /// </summary>
        /// <param name="summary">The loaded summary.</param>
        /// <param name="activeProvince">The active province.</param>
        /// <returns>
        ///     A PrescriptionServiceDataContract.
        /// </returns>
        PrescriptionServiceDataContract ConvertPrescription(PrescriptionServiceSummaryDataContract summary,
            EnumCanadaProvince activeProvince);

        /// <summary>
        ///     Converts the specified loaded summary to a PrescriptionServiceDataContract.
        /// </summary>
        /// <param name="summary">The loaded summary.</param>
        /// <returns>
        ///     A PrescriptionServiceDataContract.
        /// </returns>
        PrescriptionServiceDataContract Convert(PrescriptionServiceSummaryDataContract summary);

        /// <summary>
        ///     Determines if the specified prescription summary is a dis-only prescription
        /// </summary>
        /// <param name="activeProvince">Specify province, because summary is use by other provinces</param>
        bool IsPrescriptionDataContextDisOnly(PrescriptionDataContext prescription, EnumCanadaProvince activeProvince);

        /// <summary>
        ///     returns if the specified Prescription is a dis-only prescription
        /// </summary>
        /// <param name="activeProvince">Specify province, because summary is use by other provinces</param>
        bool IsPrescriptionDisOnly(PrescriptionServiceDataContract prescription, EnumCanadaProvince activeProvince);

        /// <summary>
        ///     returns if the specified Dispense Prescription Specific is a dis-only prescription.
        /// </summary>
        bool IsPrescriptionDisOnly(DisPrescriptionSpecificDataContract disPrescriptionSpecific,
            EnumCanadaProvince activeProvince);

        #endregion === Summary ===

        /// <summary>
        ///     Converts the specified loaded last prescription service to a PrescriptionServiceSummaryDataContract.
        /// </summary>
        /// <param name="lastPrescriptionService">The loaded last prescription service.</param>
        /// <param name="useNextRamqDispenseDate">if set to <c>true</c> [use next ramq dispense date].</param>
        /// <returns>A PrescriptionServiceSummaryDataContract.</returns>
        [Obsolete("Do not use anymore, use Convert(PrescriptionServiceDataContract, bool) instead.")]
        PrescriptionServiceSummaryDataContract Convert(GetLastPrescriptionServiceDataContract lastPrescriptionService, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate);

        /// <summary>
        ///     Converts the specified prescription service to a PrescriptionServiceSummaryDataContract.
        /// </summary>
        /// <param name="prescriptionService">The prescription service.</param>
        /// <param name="useNextRamqDispenseDate">if set to <c>true</c> [use next ramq dispense date].</param>
        /// <returns> A PrescriptionServiceSummaryDataContract.</returns>
        PrescriptionServiceSummaryDataContract Convert(PrescriptionServiceDataContract prescriptionService, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate);

        /// <summary>
        ///     Returns if the Prescription Service has a Hours of Access
        /// </summary>
        bool HasHoaCalendar(PrescriptionServiceDataContract service);

        /// <summary>
        /// Check the given prescription data context and returns exclusion message to be used by EHR.
        /// </summary>
        string GetEhrExclusionMessage(PrescriptionDataContext prescriptionDataContext);
    }
}
