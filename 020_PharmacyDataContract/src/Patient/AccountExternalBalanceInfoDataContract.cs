/*
 * Holds an account balance snapshot for serialization (balance, last update time and a display
 * risk-level text) and provides two Convert extensions that build it from either an external
 * account info contract or a commerce account contract. Both conversions return null for null
 * input and leave Id and UniqueId unset, while Clone copies every field, the inherited identifiers
 * included.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Commerce;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class AccountExternalBalanceInfoDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public decimal Balance { get; set; }

        [DataMember]
        public DateTime? LastUpdate { get; set; }

        [DataMember]
        public string RiskLevel { get; set; }

        public object Clone()
        {
            return new AccountExternalBalanceInfoDataContract
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                Balance = this.Balance,
                LastUpdate = this.LastUpdate,
                RiskLevel = this.RiskLevel,
            };
        }
    }

    public static class AccountExternalBalanceInfoDataContractExtensions
    {
        public static AccountExternalBalanceInfoDataContract Convert(this AccountExternalInfoDataContract dc)
        {
            if (dc == null)
            {
                return null;
            }
            // Builds the risk-level text from up to two parts: the name, then the maximum credit
            // formatted by ToMaximumOfTwoDigits inside parentheses with a trailing dollar sign.
            // With neither part the result is an empty string, and with only a credit it starts
            // with a space.
            var riskLevel = string.Empty;
            if (!string.IsNullOrEmpty(dc.RiskLevelName))
            {
                riskLevel += dc.RiskLevelName;
            }
            if (dc.RiskLevelMaxCredit.HasValue)
            {
                riskLevel += " (" + dc.RiskLevelMaxCredit.GetValueOrDefault().ToMaximumOfTwoDigits() + "$)";
            }
            return new AccountExternalBalanceInfoDataContract
            {
                Balance = dc.Balance,
                LastUpdate = dc.LastUpdate,
                RiskLevel = riskLevel,
            };
        }

        public static AccountExternalBalanceInfoDataContract Convert(this Infrastructure.DataContract.Commerce.AccountDataContract dc)
        {
            if (dc == null)
            {
                return null;
            }
            // The commerce balance is negated, so an account balance of 25 becomes -25, and this
            // source leaves the risk level null rather than empty.
            return new AccountExternalBalanceInfoDataContract
            {
                Balance = dc.Balance * -1,
                LastUpdate = dc.Timestamp,
                RiskLevel = null,
            };
        }
    }
}
