using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Represent les options de filtre pour la lecture des ordonnances chere
    /// </summary>
    [DataContractAttribute]
    public class ReadAmbulatoryExpensivePrescriptionListDataContract
    {
        /// <summary>
        /// la date de debut 
        /// </summary>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// la date de fin 
        /// </summary>
        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// le filtre IncludeOtc 
        /// </summary>
        [DataMember]
        public bool IncludeOtc { get; set; }

        /// <summary>
        /// la valeur du seuil
        /// </summary>
        [DataMember]
        public decimal ExpensiveRxAmount { get; set; }
    }
}
