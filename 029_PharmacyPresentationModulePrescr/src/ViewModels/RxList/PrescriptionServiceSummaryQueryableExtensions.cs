using System.Linq;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    /// <summary>
    /// Filters the prescriptions that a quick selection may check.
    /// </summary>
    public static class PrescriptionServiceSummaryQueryableExtensions
    {
        /// <summary>
        /// Keeps the active prescriptions that are neither stopped nor transferred. Deferred
        /// prescriptions (no service yet), discontinued ones (a drug change) and reference
        /// prescriptions are kept only when asked for.
        /// </summary>
        public static IQueryable<PrescriptionServiceSummaryDataContract> ExcludeIrrelevant(this IQueryable<PrescriptionServiceSummaryDataContract> prescriptions, bool includingDeferred, bool includeDrugChangeRx, bool includeReferenceRx)
        {
            return prescriptions.Where(p => p.Status == RecordStatus.Active
                                            && (p.RxStatus == RxStatus.None || (includeDrugChangeRx && p.RxStatus == RxStatus.Discontinued))
                                            && (includingDeferred || p.ServiceDate.HasValue)
                                            && (includeReferenceRx || p.Attribute != PrescriptionAttribute.ReferenceRx));
        }
    }
}
