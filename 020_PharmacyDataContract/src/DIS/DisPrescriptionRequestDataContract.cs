/*
 * Request that sends a prescription to DIS. It carries the prescription, its DIS version, the
 * prescriber and licence, product information, indications, an optional clinical service and many
 * CodesetDataContract lookups for coded fields. The patient and ECID are inherited from
 * DisPatientRequestDataContract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPrescriptionRequestDataContract : DisPatientRequestDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        /// <summary>
        /// The DIS version of the prescription; DisPrescriptionResponseDataContract returns a
        /// member of the same name.
        /// </summary>
        [DataMember]
        public string DisRxVersion { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract PrescriberLicense { get; set; }

        [DataMember]
        public CodesetDataContract PrescriberProfessionalTypeCodeset { get; set; }

        [DataMember]
        public DisProductInformationsDataContract ProductInformations { get; set; }

        [DataMember]
        public CodesetDataContract CodesetDosageRoute { get; set; }

        [DataMember]
        public CodesetDataContract CodesetMedicationForm { get; set; }

        [DataMember]
        public CodesetDataContract RxStatusDetailCodeset { get; set; }

        [DataMember]
        public CodesetDataContract PrescriptionSubstitutionCodeset { get; set; }

        /// <summary>
        /// Substitution has two codesets, one for the service and one for its reason, besides
        /// PrescriptionSubstitutionCodeset above.
        /// </summary>
        [DataMember]
        public CodesetDataContract ServiceSubstitutionCodeset { get; set; }

        [DataMember]
        public CodesetDataContract ServiceSubstitutionReasonCodeset { get; set; }
		
		[DataMember]
		public CodesetDataContract DispenseReversalReasonCodeset { get; set; }

        [DataMember]
        public CodesetDataContract CodesetReleaseRx { get; set; }

		/// <summary>
		/// This is the only collection on the request; like every reference member here it stays
		/// null until it is assigned.
		/// </summary>
		[DataMember]
		public List<DisIndicationDataContract> Indications { get; set; }

        [DataMember]
        public CodesetDataContract TreatmentTypeCodeset { get; set; }

		/// <summary>
		/// for Rx Add to pass remove and update manual notes info to DIS
		/// </summary>
        [DataMember]
		public ExternalUndoEventDataContract ExternalUndoEvent { get; set; }

        /// <summary>
        /// The clinical service to be added along with the prescription
        /// </summary>
        [DataMember]
        public ProfessionalServiceDataContract ClinicalService { get; set; }
    }
}
