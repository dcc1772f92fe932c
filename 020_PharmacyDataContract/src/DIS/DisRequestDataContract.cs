/*
 * Base request contract for DIS calls. It carries the data enterer, the responsible pharmacist, an
 * optional supervisor, the service location and its credential configuration, already mitigated
 * issues, patient consents and the target domain.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisRequestDataContract : DataContractBase
    {
        /// <summary>
        /// The data contract serializer skips static fields, so these domain names are never sent
        /// with a request. They are mutable public fields whose text matches their own names.
        /// </summary>
        public static string MedicationDomain = "MedicationDomain";
        public static string ElectronicRxDomain = "ElectronicRxDomain";

        /// <summary>
        /// The data enterer, the responsible pharmacist and the supervisor each come as three
        /// members (professional, license and professional-type codeset), and each member is set
        /// independently.
        /// </summary>
        [DataMember]
        public HealthProfessionalDataContract DataEnterer { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract DataEntererLicense { get; set; }

        [DataMember]
        public CodesetDataContract DataEntererProfessionalTypeCodeset { get; set; }

        [DataMember]
        public EstablishmentDataContract ServiceLocation { get; set; }

        [DataMember]
        public TenantThirdPartyConfigurationDataContract ServiceLocationCredential { get; set; }

        [DataMember]
        public HealthProfessionalDataContract ResponsiblePharmacist { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract ResponsiblePharmacistLicense { get; set; }

        [DataMember]
        public CodesetDataContract ResponsiblePharmacistProfessionalTypeCodeset { get; set; }

        [DataMember]
        public List<DisIssueManagementDataContract> MitigatedIssues { get; set; }

        [DataMember]
        public List<DisConsentDirectiveDataContract> PatientConsentList { get; set; }

        [DataMember]
        public string ServerDomain { get; set; }

        [DataMember]
        public bool IsDomainOe { get; set; }

        [DataMember]
        public string SignatureKey { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Supervisor { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract SupervisorLicense { get; set; }

        [DataMember]
        public CodesetDataContract SupervisorProfessionalTypeCodeset { get; set; }
    }
}
