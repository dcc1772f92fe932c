/*
 * Holds GST and PST totals for one payer, identified by PayerUniqueId, and does not derive from
 * CommerceDataContractBase.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    public class AccountStatementTaxesDataContract
    {
        [WebApi]
        [DataMember]
        public Guid PayerUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public decimal GST { get; set; }
        [WebApi]
        [DataMember]
        public decimal PST { get; set; }
    }
}
