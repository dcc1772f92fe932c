/*
 * Holds per-client account settings keyed by ClientUniqueId: the statement type, whether a
 * statement shows at a zero balance, a discount and a term. Defaults are set in the constructor.
 */
using Infrastructure.DataContract.Commerce.Enum;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce {
    [Attributes.KeyLess]
    [DataContract()]
    public class ClientSettingDataContract : CommerceDataContractBase {
        /// <summary>
        /// These defaults apply only when the object is built with new: Regular statements, no
        /// zero-balance display, a discount of 0 and a term of 30. DataContractSerializer does not
        /// run constructors, so any value it omits stays at its type default.
        /// </summary>
        public ClientSettingDataContract() {
            AccountStatementType = AccountStatementType.Regular;
            ShowInStatementIfAccountToZero = false;
            Discount = 0;
            Term = 30;
        }
        /// <summary>
        /// Serialized, but it carries no WebApi attribute and no display label.
        /// </summary>
        [DataMember()]
        public Guid ClientUniqueId { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.ClientSettingDataContractRes), Name = "AccountStatementType")]
        public AccountStatementType AccountStatementType { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.ClientSettingDataContractRes), Name = "ShowInStatementIfAccountToZero")]
        public bool ShowInStatementIfAccountToZero { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.ClientSettingDataContractRes), Name = "Discount")]
        public float Discount { get; set; }

        [Attributes.WebApi]
        [DataMember()]
        [Display(ResourceType = typeof(Resources.Commerce.ClientSettingDataContractRes), Name = "Term")]
        public int Term { get; set; }
    }
}
