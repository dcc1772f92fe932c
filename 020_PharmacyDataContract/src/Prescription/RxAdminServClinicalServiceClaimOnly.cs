using Infrastructure.DataContract.CDM;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un Clinical Service sélectionné par le pharmacien.
    /// </summary>
    [DataContract]
    public class RxAdminServClinicalServiceClaimOnly
    {
        /// <summary>
        /// ID du Clinical Service
        /// </summary>
        [DataMember]
        public Guid? ClinicalServiceSubTypeUniqueId { get; set; }

        /// <summary>
        /// Clinical Service à réclamer
        /// </summary>
        [DataMember]
        public ClinicalServiceSubTypeDataContract ClinicalServiceSubType { get; set; }

        /// <summary>
        /// ID de la pack de l'item sélectionné.
        /// </summary>
        [DataMember]
        public Guid? ClinicalServiceReferenceProductPackUniqueId { get; set; }
    }
}
