/*
 * Abstract holder of product and prescription flags plus a prescription service; each subclass
 * supplies its own ValuesAreNeeded result.
 */
namespace Pharmacy.DataContract.Prescription
{
    public abstract class ServiceCodePrerequisitesDataContract
    {
        public bool IsProductSolid { get; set; }
        public bool IsPrn { get; set; }
        public bool IsNarcotic { get; set; }
        public bool IsFormatAndDuration28 { get; set; }
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
        public abstract bool ValuesAreNeeded { get; }
    }
}
