/*
 * Builds a new card contract for custom paper claims. The card gets the fixed paper-claim third
 * party, an empty name, an empty XAML canvas and one beneficiary entry for each of eight
 * beneficiary kinds.
 */
using Infrastructure.DataContract.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.CDM
{
    public static class CardDataContractExtensions
    {
        public static CardDataContract GetCustomPaperClaimCard()
        {
            // Each call creates a new instance, so a caller can change the card without affecting
            // other calls.
            var customPaperClaimCardDataContract = new CardDataContract();
            // Only UniqueId is set on the third party; its other members keep their defaults.
            customPaperClaimCardDataContract.ThirdParty = new ThirdPartyDataContract() { UniqueId = ConstantUniqueIds.PaperClaimThirdPartyUniqueId };
            customPaperClaimCardDataContract.Name = new Common.StringDataContract();
            // A Canvas element in the WPF presentation XAML namespace with no children, which
            // gives the card an empty drawing surface.
            customPaperClaimCardDataContract.Canvas = "<Canvas xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"></Canvas>";
            // The list initializer is converted with ToArray, so Beneficiaries receives an array
            // that keeps this order, starting with ChildUnderage.
            customPaperClaimCardDataContract.Beneficiaries = new List<CardBeneficiaryDataContract>()
            {
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.ChildUnderage },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.ChildOverage },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.Cardholder },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.Unknown },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.Spouse },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.DisabledDependent },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.Individual },
                new CardBeneficiaryDataContract() { Beneficiary = DataContract.Enum.Beneficiary.DependentStudent }
            }.ToArray();

            return customPaperClaimCardDataContract;
        }
    }
}
