using System;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Resultat de l'evaluation du status d'une ordonnance
    /// </summary>
    [DataContract]
    public class PrescriptionStatusDataContract
    {
        /// <summary>
        /// Compte des attribut specifiques de la prescription
        /// </summary>
        [DataMember]
        public PrescriptionAttribute PrescriptionSpecificAttribute { get; set; }

        /// <summary>
        /// Status retourne pour la partie specifique de la prescription
        /// </summary>
        [DataMember]
        public Pharmacy.DataContract.Common.RecordStatus PrescriptionSpecificStatus { get; set; }

        /// <summary>
        /// Status retourne pour la partie specifique du service
        /// </summary>
        [DataMember]
        public Pharmacy.DataContract.Common.RecordStatus PrescriptionServiceSpecificStatus { get; set; }

        /// <summary>
        /// Date du service
        /// </summary>
        [DataMember]
        public DateTime? ServiceDate { get; set; }
    }
}
