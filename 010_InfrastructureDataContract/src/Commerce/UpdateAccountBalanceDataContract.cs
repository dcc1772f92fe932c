/*
 * Request to adjust one account's balances, with a decimal change each for payment, receivable,
 * refund and on-site. Their names pair with AccountDataContract's balances.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class UpdateAccountBalanceDataContract
    {
        [DataMember]
        public Guid AccountUniqueId { get; set; }

        [DataMember]
        public decimal PaymentDiff { get; set; }

        [DataMember]
        public decimal ReceivableDiff { get; set; }

        [DataMember]
        public decimal RefundDiff { get; set; }

        [DataMember]
        public decimal OnSiteDiff { get; set; }
    }
}
