/*
 * Holds one account's owner, type, balance, holder name and language, last association date and
 * external balance details as a serializable data contract. Clone returns a copy that gets its own
 * external balance details but shares the Patient object with the original.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class AccountDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Could be a patient or a client
        /// </summary>
        [DataMember]
        public DataContractBase Patient
        {
            get;
            set;
        }

        [DataMember]
        public AccountType Type
        {
            get;
            set;
        }

        [DataMember]
        public decimal Balance
        {
            get;
            set;
        }

        [DataMember]
        public string AccountHolder
        {
            get;
            set;
        }

        [DataMember]
        public EnumLanguage AccountHolderLanguage
        {
            get;
            set;
        }
        [DataMember]
        public DateTime? LastAssociationDate
        {
            get;
            set;
        }

        #region ICloneable Members
        /// <summary>
        /// Listing ICloneable on this class maps ICloneable.Clone to this method. The copy carries
        /// the same Id and UniqueId as the original. Patient is copied by reference, so edits made
        /// to it through either object show in both.
        /// </summary>
        new public object Clone()
        {
            return new AccountDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                Patient = Patient,
                Type = Type,
                Balance = Balance,
                AccountHolder = AccountHolder,
                AccountHolderLanguage = AccountHolderLanguage,
                LastAssociationDate = LastAssociationDate,
                AccountExternalBalanceInfo = AccountExternalBalanceInfo != null ? (AccountExternalBalanceInfoDataContract)AccountExternalBalanceInfo.Clone() : null
            };
        }
        #endregion
        /// <summary>
        /// This is declared after Clone but is still copied there, through its own Clone when it is
        /// not null.
        /// </summary>
        [DataMember]
        public AccountExternalBalanceInfoDataContract AccountExternalBalanceInfo { get; set; }
    }
}
