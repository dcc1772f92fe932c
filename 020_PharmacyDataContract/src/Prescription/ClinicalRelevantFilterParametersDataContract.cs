/*
 * Plain holder of integer settings: tolerance periods for several Rx categories and validation
 * periods for OTC, deferred Rx and administrative services; it has no DataContract attributes and
 * no logic.
 */
namespace Pharmacy.DataContract.Prescription
{
    public class ClinicalRelevantFilterParametersDataContract
    {
        #region Properties
        public int TolerancePeriodRxNonRefillable { get; set; }
        public int TolerancePeriodRxReference { get; set; }
        public int TolerancePeriodRxStopped { get; set; }
        public int ValidationPeriodOtc { get; set; }
        public int ValidationPeriodRxDeffered { get; set; }
        public int ValidationPeriodAdministrativeService { get; set; }
        public int TolerancePeriodRxRefillable { get; set; }
        #endregion Properties
        #region Constructor
        #endregion Constructor
    }
}
