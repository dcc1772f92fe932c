using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente un Service Pharmaceutical Evaluation for OTC (Evaluation pharmaceutique pour Médicaments OTC)
    /// </summary>
    [DataContract]
    public class RxAdminServPharmaceuticalAssessmentOTC
    {
        /// <summary>
        /// Liste des ID des services associés à cette SPAOTC.
        /// </summary>
        [DataMember]
        public List<Guid> PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId { get; set; }
    }
}
