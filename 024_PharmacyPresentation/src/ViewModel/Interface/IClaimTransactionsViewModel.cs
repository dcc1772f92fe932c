using Infrastructure.Common.Interfaces;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IClaimTransactionsViewModel interface
    /// </summary>
    public interface IClaimTransactionsViewModel :
        IContainerViewModel
    {
        /// <summary>
        /// DisplayedTransaction
        /// </summary>
        BaseClaimTransactionDataContract DisplayedTransaction { get; set; }

        /// <summary>
        /// InsuranceCardDeleted
        /// </summary>
        bool InsuranceCardDeleted { get; set; }

        /// <summary>
        /// PatientCard
        /// </summary>
        PatientCardDataContract PatientCard { get; set; }

        /// <summary>
        /// CardUniqueId
        /// </summary>
        Guid CardUniqueId { get; }

        /// <summary>
        /// PrescriptionServiceClaimStatusDataContract
        /// </summary>
        PrescriptionServiceClaimStatusDataContract PrescriptionServiceClaimStatusDataContract { get; set; }

        /// <summary>
        /// IsCardInactive
        /// </summary>
        bool IsCardInactive { get; set; }

        /// <summary>
        /// ClaimingHelper
        /// </summary>
        IClaimingHelper ClaimingHelper { get; set; }

        /// <summary>
        /// IsPackCovered
        /// </summary>
        bool IsPackCovered { get; set; }

        /// <summary>
        /// CalculatedRefillDate
        /// </summary>
        string CalculatedRefillDate { get; set; }

        /// <summary>
        /// ClaimResults
        /// </summary>
        ObservableConcurrentCollection<ClaimResultItemViewModel> ClaimResults
        { get; }

        /// <summary>
        /// TotalCost
        /// </summary>
        decimal TotalCost { get; set; }

        /// <summary>
        /// PreviouslyNotCovered
        /// </summary>
        decimal PreviouslyNotCovered { get; set; }

        /// <summary>
        /// NotCovered
        /// </summary>
        decimal NotCovered { get; }

        /// <summary>
        /// Deductible
        /// </summary>
        decimal Deductible { get; }

        /// <summary>
        /// CoInsurance
        /// </summary>
        decimal CoInsurance { get; }

        /// <summary>
        /// Uninsured
        /// </summary>
        decimal Uninsured { get; }

        /// <summary>
        /// IsPrescriptionCreation
        /// </summary>
        bool IsPrescriptionCreation { get; set; }

        /// <summary>
        /// IsCompound
        /// </summary>
        bool IsCompound { get; set; }

        /// <summary>
        /// CanClaimCompoundForOdb
        /// </summary>
        bool CanClaimCompoundForOdb { get; set; }

        /// <summary>
        /// CanClaimCompoundForAbc
        /// </summary>
        bool CanClaimCompoundForAbc { get; set; }

        /// <summary>
        /// CanClaimCompliancePackFee
        /// </summary>
        bool CanClaimCompliancePackFee { get; }

        /// <summary>
        /// IsClaimedCompliancePackFee
        /// </summary>
        bool IsClaimedCompliancePackFee { get; set; }

        /// <summary>
        /// PrescriptionClaimingWaiveItem
        /// </summary>
        PrescriptionClaimingWaiveItemViewModel PrescriptionClaimingWaiveItem { get; set; }

        /// <summary>
        /// The RaisePropertiesChanged method
        /// </summary>
        void RaisePropertiesChanged();

        /// <summary>
        /// AmountClaimed
        /// </summary>
        decimal AmountClaimed { get; }

        /// <summary>
        /// CompliancePackFee
        /// </summary>
        decimal? CompliancePackFee { get; set; }

        /// <summary>
        /// Title shown for the transaction, including its claim status.
        /// </summary>
        string TitleWithClaimStatus { get; set; }

        /// <summary>
        /// Whether the displayed claim data is in sync with the insurer.
        /// </summary>
        bool IsSynchWithInsurer { get; set; }

        bool SubstitutionSelected { get; set; }
        
        /// <summary>
        /// Amount paid by the insurance plan for this claim.
        /// </summary>
        decimal PlanPays { get; set; }

        /// <summary>
        /// Prescription context the claim transactions belong to.
        /// </summary>
        PrescriptionDataContext PrescriptionDataContext { get; set; }
    }
}
