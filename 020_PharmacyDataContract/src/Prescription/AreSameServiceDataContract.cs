using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Représente le resultat du service Prescription.AreSameService.
    /// </summary>
    [DataContract]
    public class AreSameServiceDataContract : DataContractBase
    {
        #region Properties

        /// <summary>
        /// Prescripion Id
        /// </summary>
        [DataMember]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// Refill Number Id.
        /// </summary>
        [DataMember]
        public TxNumber TxNumber { get; set; }

        /// <summary>
        /// Resultat.
        /// </summary>
        [DataMember]
        public bool AreSameService { get; set; }

        #endregion
    }
}
