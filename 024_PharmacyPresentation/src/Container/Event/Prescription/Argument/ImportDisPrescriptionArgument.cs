/*
 * Carries an imported prescription service with its Rx DIS number, prescriber and prescriber DIS
 * license, plus flags that choose how the import is applied.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class ImportDisPrescriptionArgument
    {
        /// <summary>
        /// Defaults are that import data counts as filled and that no new prescription is created;
        /// IsTransferRequired stays false.
        /// </summary>
        public ImportDisPrescriptionArgument()
        {
            IsImportDataFilled = true;
            CreateAsNewPrescription = false;
        }
        public PrescriptionServiceDataContract ImportedService { get; set; }

        public string RxDisNumber { get; set; }

        public bool IsImportDataFilled { get; set; }

        public bool CreateAsNewPrescription { get; set; }
        public bool IsTransferRequired { get; set; }

        public HealthProfessionalDataContract Prescriber { get; set; }

        public string PrescriberDisLicense { get; set; }
    }
}
