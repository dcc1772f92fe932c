/*
 * Settings holder, without serialization attributes, for a float DUR factor, a
 * deferred-prescription validation period and a DUR analysis mode.
 */
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    public class VigilanceDURConfiguration
    {
        public float DurDurationFactor { get; set; }

        public int ValidationPeriodRxDeferred { get; set; }

        public DURAnalysisDeferredPrescription DURAnalysisDeferredPrescription { get; set; }
    }
}
