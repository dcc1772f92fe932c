using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente la reponse d'une demande de saisie de raison de cancellation
    /// </summary>
    [DataContract]
    public class CancelReasonResponseDataContract
    {
        [DataMember]
        public CancelReasonDataContract CancelReason { get; set; }
        /// <summary>
        /// When true, the user cancelled and CancelReason is not to be used.
        /// </summary>
        [DataMember]
        public bool Cancel { get; set; }
    }
}
