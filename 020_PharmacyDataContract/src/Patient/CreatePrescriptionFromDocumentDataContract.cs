/*
 * Request contract naming a TorsaTro document by its OID, together with optional prescription
 * details: task item, user account, dates, prescriber, health professional, attribute and release
 * status.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Cette Data contract sert à l'envoye d'un fichier via Torsatro pour créer une Prescription
    /// </summary>
    [DataContract]
    public class CreatePrescriptionFromDocumentDataContract : DataContractBase
    {
        [DataMember]
        public string TorsaTroDocumentOID { get; set; }

        /// <summary>
        /// Each nullable member stays null when the sender omits it, so an absent value can be told
        /// apart from a default one.
        /// </summary>
        [DataMember]
        public Guid? TaskItemUniqueId { get; set; }

        [DataMember]
        public Guid? UserAccountGuid { get; set; }

        [DataMember]
        public bool IsFromFax { get; set; }

        [DataMember]
        public DateTime? WrittenDate { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public Guid? PrescriberUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public PrescriptionAttribute? Attribute { get; set; }

        /// <summary>
        /// Not nullable, so it reads 0 whenever a sender leaves it out.
        /// </summary>
        [DataMember]
        public int CreationCount { get; set; }

        [DataMember]
        public ReleaseStatus? ReleaseStatus { get; set; }
    }
}
