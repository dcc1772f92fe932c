using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Permet de spécifier les valeurs de retour lors d'un refill préscription. 
    /// </summary>
    [DataContract]
    public class RefillPrescriptionResultDataContract
    {
        /// <summary>
        /// Service de prescription que le refill vient de remplir
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionServiceRefilled { set; get; }
        /// <summary>
        /// Réponds si il y'a des erreurs d'invalidation après un Refill.
        /// </summary>
        [DataMember]
        public bool PostRefillValidationError { set; get; }
        /// <summary>
        /// Décrit si la prescription originale du refill est une prescription différée
        /// </summary>
        [DataMember]
        public bool OriginalPrescriptionServiceIsDeferred { set; get; }
        /// <summary>
        /// Numéro de la prescription originale qui a crée le refill, Null si aucune prescription n'a été refill
        /// </summary>
        [DataMember]
        public RxNumber OriginalRxNumber { set; get; }
        /// <summary>
        /// Ne pas raise le changement suite a une invaliadation
        /// </summary>
        [DataMember]
        public bool IgnoreRaiseIsClosableChange { set; get; }
    }
}
