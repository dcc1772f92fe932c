using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// DataContrat for the PresciberList parameters search
    /// </summary>
    [DataContract]
    public class ReadPrescriberListDataContract
    {
        /// <summary>
        /// prescribers
        /// </summary>
        [DataMember]
        public Guid[] Prescribers { get; set; }

        /// <summary>
        /// ServiceDate
        /// </summary>
        [DataMember]
        public DateTime StartServiceDate { get; set; }

        /// <summary>
        /// ServiceDate
        /// </summary>
        [DataMember]
        public DateTime EndServiceDate { get; set; }

        /// <summary>
        /// Legal Statuses
        /// </summary>
        [DataMember]
        public LegalStatusDataContract[] LegalStatuses { get; set; }

        /// <summary>
        /// Prescription types list
        /// </summary>
        [DataMember]
        public PrescriptionType[] PrescriptionTypes { get; set; }
    }
}
