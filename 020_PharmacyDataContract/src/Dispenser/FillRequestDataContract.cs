/*
 * Groups a patient, two prescription services, a prescriber, a pharmacist, an establishment, a
 * product and its warning codes into one serializable object. The DataContractSerializer writes
 * only the members marked DataMember.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Dispenser
{
    [DataContractAttribute]
    public class FillRequestDataContract : DataContractBase
    {

        [DataMemberAttribute]
        public Printing.Data.PrintablePrescriptionServiceDataContract PrintablePrescriptionService { get; set; }

        [DataMemberAttribute]
        public PatientDataContract Patient { get; set; }

        [DataMemberAttribute]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }

        /// <summary>
        /// This has the same type as PrescriptionService but is a separate member, so two
        /// prescription services can travel in one request.
        /// </summary>
        [DataMemberAttribute]
        public PrescriptionServiceDataContract FirstPrescriptionService { get; set; }

        /// <summary>
        /// Prescriber and Pharmacist share one type, so only the property name tells them apart.
        /// </summary>
        [DataMemberAttribute]
        public HealthProfessionalDataContract Prescriber { get; set; }
        [DataMemberAttribute]
        public HealthProfessionalDataContract Pharmacist { get; set; }

        [DataMemberAttribute]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMemberAttribute]
        public ProductDataContract Product { get; set; }

        /// <summary>
        /// This stays null unless assigned, so readers must handle null as well as an empty array.
        /// </summary>
        [DataMemberAttribute]
        public ProductWarningCodeDataContract[] ProductWarningCodes { get; set; }
    }
}
