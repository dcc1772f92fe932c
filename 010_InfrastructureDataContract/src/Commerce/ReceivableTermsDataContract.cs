/*
 * Holds the discount and duration terms for one receivable, defaulting to no discount and a
 * duration of 30 when created with new.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce {
    [Attributes.KeyLess]
    [DataContract()]
    public class ReceivableTermsDataContract : CommerceDataContractBase {
        public ReceivableTermsDataContract() {
            Discount = 0;
            Duration = 30;
        }
        /// <summary>
        /// Has no DataMember, so under the DataContract opt-in rules DataContractSerializer neither
        /// writes nor reads it.
        /// </summary>
        public Guid ReceivableUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.ReceivableTermsDataContractRes), Name = "Discount")]
        public float Discount { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.ReceivableTermsDataContractRes), Name = "Duration")]
        public int Duration { get; set; }
    }
}
