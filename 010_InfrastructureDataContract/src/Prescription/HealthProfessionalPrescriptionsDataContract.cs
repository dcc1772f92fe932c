using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Prescription
{
    /// <summary>
    /// The prescriptions of one prescriber that go on one printed request (refill authorization,
    /// authorization code), with the clinic the request is addressed to.
    /// </summary>
    [DataContract]
    public class HealthProfessionalPrescriptionsDataContract
    {
        [DataMember]
        public Guid HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public EnumLanguage HealthProfessionalLanguage { get; set; }

        [DataMember]
        public List<DataContractBase> PrescriptionServicesUniqueId { get; set; }

        /// <summary>
        /// Null when the request goes to no clinic.
        /// </summary>
        [DataMember]
        public PrescriberClinicInfo Clinic { get; set; }
    }

    /// <summary>
    /// A clinic that a prescriber can be reached at, and whether it takes electronic refill
    /// authorization requests.
    /// </summary>
    [DataContract]
    public class PrescriberClinicInfo
    {
        [DataMember]
        public PrescriberEstablishmentListInfo PrescriberEstablishment { get; set; }

        [DataMember]
        public bool ErarEnabled { get; set; }
    }

    /// <summary>
    /// An establishment as listed for a prescriber, with the text shown for it.
    /// </summary>
    [DataContract]
    public class PrescriberEstablishmentListInfo
    {
        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public string EstablishmentInfo { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string PostalCode { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string Fax { get; set; }
    }
}
