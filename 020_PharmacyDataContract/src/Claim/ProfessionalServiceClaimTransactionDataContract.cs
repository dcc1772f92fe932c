using Infrastructure.DataContract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// This transaction is used when creating a transaction not a simulation, because we need to let track the transaction in the Transaction DB Table.
    /// </summary>
    public class ProfessionalServiceClaimTransactionDataContract : BaseClaimTransactionDataContract
    {
        [DataMember]
        public long? ProfessionalServiceId { get; set; }

        [DataMember]
        public DataContractBase ProfessionalService { get; set; }

        /// <summary>
        /// Base Clone(ret) copies the inherited fields first; the ProfessionalService copy is made
        /// with the DataContractBase copy constructor, so the clone is typed as DataContractBase
        /// whatever the original subtype.
        /// </summary>
        public override object Clone()
        {
            ProfessionalServiceClaimTransactionDataContract ret = new ProfessionalServiceClaimTransactionDataContract();
            this.Clone(ret);
            ret.ProfessionalServiceId = this.ProfessionalServiceId;
            ret.ProfessionalService = this.ProfessionalService == null ? null : new DataContractBase(this.ProfessionalService);
            return ret;
        }
    }
}
