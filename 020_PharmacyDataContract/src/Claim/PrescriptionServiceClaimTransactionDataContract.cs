using Infrastructure.DataContract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// This transaction is used when creating a transaction not a simulation, because we need to let track the transaction in the Transaction DB Table.
    /// </summary>
    public class PrescriptionServiceClaimTransactionDataContract : BaseClaimTransactionDataContract
    {
        [DataMember]
        public long? PrescriptionServiceId { get; set; }

        /// <summary>
        /// We don't want to serialize this into XML
        /// This is used to save the PrescriptionService into the Transaction table and to copy some parts of the information from the PrescriptionService into this transactions
        /// Please, think twice before changing this behavior as someone can stop bypass and makes a mistake
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public DataContractBase PrescriptionService { get; set; }

        /// <summary>
        /// Same pattern as the professional service clone: base fields first, then the id and a
        /// DataContractBase copy of PrescriptionService, with null kept as null.
        /// </summary>
        public override object Clone()
        {
            PrescriptionServiceClaimTransactionDataContract ret = new PrescriptionServiceClaimTransactionDataContract();
            this.Clone(ret);
            ret.PrescriptionServiceId = this.PrescriptionServiceId;
            ret.PrescriptionService = this.PrescriptionService == null ? null : new DataContractBase(this.PrescriptionService);
            return ret;
        }
    }
}
