/*
 * Groups the detail sections of a prescription: identification, product, quantities, dosage,
 * prescriber and pricing, the original prescription, and one object for each type of
 * administrative service. The constructor creates every section, so a newly built instance has no
 * null member. DataContractSerializer skips constructors, so after deserialization any section
 * absent from the payload is null.
 */
using System.Runtime.Serialization;
namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxDetailDataContext
    {
        /// <summary>
        /// A new section needs both a DataMember property and its creation here; otherwise new
        /// instances hold null for it.
        /// </summary>
        public RxDetailDataContext()
        {
            Identification = new RxIdentification();
            Product = new RxProduct();
            Quantities = new RxQuantities();
            Dosage = new RxDosage();
            Prescriber = new RxPrescriber();
            Pricing = new RxPricing();
            
            // RxAdminServVaccine, RxAdminServDetail and RxAdminServPharmacoProfile have no
            // members, so their instances carry no data beyond being present.
            AdminServVaccine = new RxAdminServVaccine();
            AdminServDetail = new RxAdminServDetail();
            AdminServPharmacoProfile = new RxAdminServPharmacoProfile();
            AdminServEmergencyTransport = new RxAdminServEmergencyTransport();
            AdminServPackagingFee = new RxAdminServPackagingFee();
            AdminServDrugTeaching = new RxAdminServDrugTeaching();
            
            OriginalRx = new RxOriginalPrescription();
            AdminServTraining = new RxAdminServTraining();
            AdminServDeprescribing = new RxAdminServDeprescribing();
            AdminServPalliativeCareClientSupport = new RxAdminServPalliativeCareClientSupport();
            AdminServClientSupportAfterHospitalization = new RxAdminServClientSupportAfterHospitalization();
            AdminServEmergencyDrugAdministration = new RxAdminServEmergencyDrugAdministration();
            AdminServPharmaceuticalAssessmentOTC = new RxAdminServPharmaceuticalAssessmentOTC();
            AdminServOnCallService = new RxAdminServOnCallService();
            AdminServClinicalServiceClaimOnly = new RxAdminServClinicalServiceClaimOnly();
            AdminServWaiverFeeForLateRegistration = new RxAdminServWaiverFeeForLateRegistration();
            AdminServPatientSupportProgram = new RxAdminServPatientSupportProgram();
        }

        /// <summary>
        /// DataMember sets no Order here, so DataContractSerializer writes these members in
        /// alphabetical order, and the declaration order below does not set the order on the wire.
        /// </summary>
        [DataMember]
        public RxIdentification Identification { get; set; }

        [DataMember]
        public RxProduct Product { get; set; }

        [DataMember]
        public RxQuantities Quantities { get; set; }

        [DataMember]
        public RxDosage Dosage { get; set; }

        [DataMember]
        public RxPrescriber Prescriber { get; set; }

        [DataMember]
        public RxPricing Pricing { get; set; }

        // Administrative Services
        [DataMember]
        public RxAdminServVaccine AdminServVaccine { get; set; }

        [DataMember]
        public RxAdminServDetail AdminServDetail { get; set; }

        [DataMember]
        public RxAdminServPharmacoProfile AdminServPharmacoProfile { get; set; }

        [DataMember]
        public RxAdminServEmergencyTransport AdminServEmergencyTransport { get; set; }

        [DataMember]
        public RxAdminServPharmaceuticalAssessmentOTC AdminServPharmaceuticalAssessmentOTC { get; set; }

        [DataMember]
        public RxAdminServPackagingFee AdminServPackagingFee { get; set; }

        /// <summary>
        /// OriginalRx is declared among the administrative services but is a section type of its
        /// own.
        /// </summary>
        [DataMember]
        public RxOriginalPrescription OriginalRx { get; set; }

        [DataMember]
        public RxAdminServTraining AdminServTraining { get; set; }

        [DataMember]
        public RxAdminServDrugTeaching AdminServDrugTeaching { get; set; }

        [DataMember]
        public RxAdminServDeprescribing AdminServDeprescribing { get; set; }

        [DataMember]
        public RxAdminServPalliativeCareClientSupport AdminServPalliativeCareClientSupport { get; set; }

        [DataMember]
        public RxAdminServClientSupportAfterHospitalization AdminServClientSupportAfterHospitalization { get; set; }

        [DataMember]
        public RxAdminServEmergencyDrugAdministration AdminServEmergencyDrugAdministration { get; set; }

        [DataMember]
        public RxAdminServOnCallService AdminServOnCallService { get; set; }

        [DataMember]
        public RxAdminServClinicalServiceClaimOnly AdminServClinicalServiceClaimOnly { get; set; }

        [DataMember]
        public RxAdminServWaiverFeeForLateRegistration AdminServWaiverFeeForLateRegistration { get; set; }

        /// <summary>
        /// Every section has a public setter, so a caller can replace one with null; readers cannot
        /// count on the constructor's objects still being in place.
        /// </summary>
        [DataMember]
        public RxAdminServPatientSupportProgram AdminServPatientSupportProgram { get; set; }
    }
}
