/*
 * Presents one insurance claim transaction and the claim settings for its patient card. Amount
 * properties read the nullable fields of DisplayedTransaction as zero and derive totals on every
 * read, so callers set DisplayedTransaction, TotalCost, PreviouslyNotCovered and CompliancePackFee
 * first and then call RaisePropertiesChanged. The user's claim choices live in
 * PrescriptionServiceClaimStatusDataContract: a non-null IsToClaim there means the claim is
 * locked, and IsIgnoreSubstitutionOption is kept in the same object. The setters for IsToClaim,
 * IsToClaimLocked and IsIgnoreSubstitutionOption create, change or drop that object, then publish
 * LoadThirdPartiesEvent so the third-party list can reload.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Runtime.CompilerServices;
using Infrastructure.Common.Helpers;
using Infrastructure.WPF;
using Pharmacy.DataContract.Claim;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.ViewModel
{
	using Infrastructure.Common;
	using Infrastructure.DataContract.Common;
	using Infrastructure.DataContract.Enum;
	using Pharmacy.Presentation.Helpers;
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	/// <summary>
	/// Keeps no cached totals; every amount is recomputed from DisplayedTransaction when it is
	/// read.
	/// </summary>
	public class ClaimTransactionsViewModel : ContainerViewModel, IClaimTransactionsViewModel
	{
		/// <summary>
		/// Backs InsuranceCardDeleted; IsEnabled and IsIgnoreSubstitutionEnabled derive from it and
		/// are re-raised by the setter.
		/// </summary>
		bool _insuranceCardDeleted;

		/// <summary>
		/// Adds no entries to the composite dirty-flag collection.
		/// </summary>
		public override void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
		{
		}

		readonly ObservableConcurrentCollection<ClaimResultItemViewModel> _claimResults = new ObservableConcurrentCollection<ClaimResultItemViewModel>();

		public ClaimTransactionsViewModel()
			: base(typeof (ClaimTransactionsViewModel).Name)
		{
			// The command only flips IsToClaimLocked, and its can-execute check always returns
			// true.
			IsToClaimLockCommand = new DelegateCommand(IsToClaimLockCommandExecute, IsToClaimLockCommandCanExecute);
		}

		public bool InsuranceCardDeleted
		{
			get => _insuranceCardDeleted;
			set
			{
				_insuranceCardDeleted = value;
				RaisePropertyChanged(() => IsEnabled);
				RaisePropertyChanged(() => IsIgnoreSubstitutionEnabled);
			}
		}

		bool _substitutionSelected;

		public bool SubstitutionSelected
		{
			get => _substitutionSelected;
			set
			{
				// Deselecting substitution also clears a stored ignore-substitution option,
				// because that option is only meaningful while substitution is selected.
				_substitutionSelected = value;

				if (value == false && PrescriptionServiceClaimStatusDataContract != null && PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption != null && PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption.Value)
				{
					PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption = false;
				}

				// The full refresh covers IsIgnoreSubstitutionEnabled and every result row, which
				// all depend on this value.
				RaisePropertiesChanged();
			}
		}

		string _calculatedRefillDate;
		public string CalculatedRefillDate
		{
			get
			{
				// The raw string is stored; text that parses as a date is reformatted through
				// DateConverter, and anything else, including null, is returned unchanged.
				if (!DateTime.TryParse(_calculatedRefillDate, out DateTime date))
				{
					return _calculatedRefillDate;
				}

				return (string)new Pharmacy.Presentation.Converter.DateConverter().Convert(date, typeof(string), null, null);
			}
			set
			{
				_calculatedRefillDate = value;
				RaisePropertyChanged(() => CalculatedRefillDate);
			}
		}

		public ObservableConcurrentCollection<ClaimResultItemViewModel> ClaimResults
		{
			get
			{
				return _claimResults;
			}
		}

		public void RaisePropertiesChanged()
		{
			// An empty property name tells WPF bindings that every property changed; each result
			// row is then refreshed in turn.
			RaisePropertyChanged(string.Empty);
			foreach (var v in ClaimResults)
			{
				v.RaisePropertiesChanged();
			}
		}

		public BaseClaimTransactionDataContract DisplayedTransaction
		{
			get;
			set;
		}

		public virtual string CardName
		{
			get
			{
				if (DisplayedTransaction != null && DisplayedTransaction.CardName != null)
				{
					return DisplayedTransaction.CardName;
				}
				return string.Empty;
			}
		}

		public string CardNameWithClaimStatus
		{
			get
			{
				// The two parts are joined with no separator, so any spacing must be inside
				// TitleWithClaimStatus.
				return CardName + TitleWithClaimStatus;
			}
		}

		public PrescriptionDataContext PrescriptionDataContext
		{
			get;
			set;
		}

		/// <summary>
		/// With no transaction, or a claim sequence other than 1, this falls back to
		/// PreviouslyNotCovered. For the first claim, once drug cost, professional fee or compound
		/// charge is set, it is the five billed parts minus PreviouslyPaid. For example, DrugCost
		/// 10.00 and ProfessionalFee 9.99 with 5.00 previously paid gives 14.99.
		/// </summary>
		public virtual decimal AmountClaimed
		{
			get
			{
				if (DisplayedTransaction == null)
				{
					return PreviouslyNotCovered;
				}
                decimal amountClaimed = PreviouslyNotCovered;
                if (DisplayedTransaction.ClaimSequence == 1)
                {
                    if (DisplayedTransaction.DrugCost != null ||
                        DisplayedTransaction.ProfessionalFee != null ||
                        DisplayedTransaction.CompoundCharge != null)
                    {
                        amountClaimed = Convert.ToDecimal(DisplayedTransaction.DrugCost) +
                                        Convert.ToDecimal(DisplayedTransaction.CostUpcharge) +
                                        Convert.ToDecimal(DisplayedTransaction.ProfessionalFee) +
                                        Convert.ToDecimal(DisplayedTransaction.CompoundCharge) +
                                        Convert.ToDecimal(DisplayedTransaction.SpecialServicesFee);
                        if (DisplayedTransaction.PreviouslyPaid != null)
                        {
                            amountClaimed -= Convert.ToDecimal(DisplayedTransaction.PreviouslyPaid);
                        }
                    }
                }
                // A result that PriceHelper reports as a one-cent difference from the
                // prescription's total cost is replaced by that total, so rounding does not show
                // as a stray cent. Detail and Pricing must be set whenever PrescriptionDataContext
                // is.
                if (PrescriptionDataContext != null && PriceHelper.IsOneCentDifference(amountClaimed,
                        PrescriptionDataContext.Detail.Pricing.TotalCost))
                {
                    return PrescriptionDataContext.Detail.Pricing.TotalCost;
                }

                return amountClaimed;

            }
		}

		/// <summary>
		/// A scratch field only; the getter overwrites it on every read.
		/// </summary>
		decimal _notCovered;
		public virtual decimal NotCovered
		{
			get
			{
				// For the first claim: TotalCost minus PlanPaid, less the compliance pack fee when
				// it cannot be claimed. For example, 20.00 − 15.00 − 3.00 = 2.00. Later claims use
				// AmountClaimed − PlanPaid instead.
				if (DisplayedTransaction != null && DisplayedTransaction.ClaimSequence == 1)
				{
					_notCovered = TotalCost - PlanPaid;

					if (!CanClaimCompliancePackFee)
					{
						_notCovered -= CompliancePackFee.GetValueOrDefault();
					}
				}
				else
				{
					_notCovered = AmountClaimed - PlanPaid;
				}

				return _notCovered;
			}
		}

		public decimal Deductible
		{
			get
			{
				if (DisplayedTransaction != null)
				{
					return DisplayedTransaction.DeductibleToCollect.GetValueOrDefault();
				}
				return 0.0m;
			}
		}

		public decimal CoInsurance
		{
			get
			{
				if (DisplayedTransaction != null)
				{
					return DisplayedTransaction.CoInsuranceToCollect.GetValueOrDefault();
				}
				return 0.0m;
			}
		}

		decimal _uninsured;
		public decimal Uninsured
		{
			get
			{
				// The first claim starts from TotalCost and later claims from AmountClaimed.
				// CopayToCollect reads DisplayedTransaction directly, so a transaction must be set
				// before this is read.
				if (DisplayedTransaction != null && DisplayedTransaction.ClaimSequence == 1)
				{
					_uninsured = TotalCost - (PlanPaid + Deductible + CoInsurance + CopayToCollect);
				}
				else
				{
					_uninsured = AmountClaimed - (PlanPaid + Deductible + CoInsurance + CopayToCollect);
					// On later claims, a compliance pack fee that is neither claimable nor already
					// claimed is added back as uninsured. For example, 15.00 claimed − 12.00 paid
					// by the plan + 2.00 fee gives 5.00.
					if (!CanClaimCompliancePackFee && !IsClaimedCompliancePackFee)
					{
						_uninsured += CompliancePackFee.GetValueOrDefault();
					}
				}

				return _uninsured;
			}
		}

		public decimal Difference
		{
			get
			{
				// TotalCost less what was paid before and what this plan pays, both read from the
				// transaction.
				return TotalCost - PreviouslyPaid - this.PlanPays;
			}
		}

		/// <summary>
		/// This property and the other billed and paid parts below require a non-null
		/// DisplayedTransaction. Getters map null to zero, and setters write straight into the
		/// transaction without raising change notifications.
		/// </summary>
		public decimal DrugCost
		{
			get
			{
				return (DisplayedTransaction.DrugCost == null) ? decimal.Zero : DisplayedTransaction.DrugCost.Value;
			}
			set { DisplayedTransaction.DrugCost = value; }
		}

		public decimal CostUpcharge
		{
			get
			{
				return (DisplayedTransaction.CostUpcharge == null) ? decimal.Zero : DisplayedTransaction.CostUpcharge.Value;
			}
			set { DisplayedTransaction.CostUpcharge = value; }
		}

		public decimal ProfessionalFee
		{
			get
			{
				return (DisplayedTransaction.ProfessionalFee == null) ? decimal.Zero : DisplayedTransaction.ProfessionalFee.Value;
			}
			set { DisplayedTransaction.ProfessionalFee = value; }
		}

		public decimal CompoundCharge
		{
			get
			{
				return (DisplayedTransaction.CompoundCharge == null) ? decimal.Zero : DisplayedTransaction.CompoundCharge.Value;
			}
			set { DisplayedTransaction.CompoundCharge = value; }
		}

		public decimal SpecialServicesFee
		{
			get
			{
				return (DisplayedTransaction.SpecialServicesFee == null) ? decimal.Zero : DisplayedTransaction.SpecialServicesFee.Value;
			}
			set { DisplayedTransaction.SpecialServicesFee = value; }
		}

		public decimal PreviouslyPaid
		{
			get
			{
				return (DisplayedTransaction.PreviouslyPaid == null) ? decimal.Zero : DisplayedTransaction.PreviouslyPaid.Value;
			}
			set {
				DisplayedTransaction.PreviouslyPaid = value;
			}
		}

		/// <summary>
		/// Set by the caller, not read from the transaction; NotCovered, Uninsured, Difference and
		/// TotalCostRemaining all start from it.
		/// </summary>
		public decimal TotalCost { get; set; }

		public decimal DrugCostPaid
		{
			get
			{
				return (DisplayedTransaction.DrugCostPaid == null) ? decimal.Zero : DisplayedTransaction.DrugCostPaid.Value;
			}
			set { DisplayedTransaction.DrugCostPaid = value; }
		}

		public decimal CostUpchargePaid
		{
			get
			{
				return (DisplayedTransaction.CostUpchargePaid == null) ? decimal.Zero : DisplayedTransaction.CostUpchargePaid.Value;
			}
			set { DisplayedTransaction.CostUpchargePaid = value; }
		}

		public decimal ProfessionalFeePaid
		{
			get
			{
				// The generic incentive is added only when ProfessionalFeePaid itself has a value.
				// For example, 8.00 paid plus a 2.00 incentive gives 10.00, while a null paid fee
				// gives 0 whatever the incentive is.
				var genericIncentive = DisplayedTransaction.GenericIncentivePaid != null ? DisplayedTransaction.GenericIncentivePaid.Value : decimal.Zero;
				return (DisplayedTransaction.ProfessionalFeePaid == null) ? decimal.Zero : DisplayedTransaction.ProfessionalFeePaid.Value + genericIncentive;
			}
			set { DisplayedTransaction.ProfessionalFeePaid = value; }
		}

		public decimal CompoundChargePaid
		{
			get
			{
				return (DisplayedTransaction.CompoundChargePaid == null) ? decimal.Zero : DisplayedTransaction.CompoundChargePaid.Value;
			}
			set { DisplayedTransaction.CompoundChargePaid = value; }
		}

		public decimal SpecialServicesFeePaid
		{
			get
			{
				return (DisplayedTransaction.SpecialServiceFeePaid == null) ? decimal.Zero : DisplayedTransaction.SpecialServiceFeePaid.Value;
			}
			set { DisplayedTransaction.SpecialServiceFeePaid = value; }
		}

		public decimal PlanPays
		{
			get
			{
				return (DisplayedTransaction.PlanPays == null) ? decimal.Zero : DisplayedTransaction.PlanPays.Value;
			}
			set { DisplayedTransaction.PlanPays = value; }
		}

		public decimal TotalCostPaid
		{
			get
			{
				// The sum of the five paid parts. The empty setter lets two-way bindings write
				// without error, but the written value is discarded.
				return DrugCostPaid + CostUpchargePaid + ProfessionalFeePaid + CompoundChargePaid + SpecialServicesFeePaid;
			}
			set { }
		}

		public decimal CopayToCollect
		{
			get
			{
				return (DisplayedTransaction.CopayToCollect == null) ? decimal.Zero : DisplayedTransaction.CopayToCollect.Value;
			}
			set { }
		}

		public decimal DeductibleToCollect
		{
			get
			{
				return (DisplayedTransaction.DeductibleToCollect == null) ? decimal.Zero : DisplayedTransaction.DeductibleToCollect.Value;
			}
			set { }
		}
		public decimal CoInsuranceToCollect
		{
			get
			{
				return (DisplayedTransaction.CoInsuranceToCollect == null) ? decimal.Zero : DisplayedTransaction.CoInsuranceToCollect.Value;
			}
			set { }
		}

		/// <summary>
		/// True only for the first claim when the payer returned at least one paid part.
		/// </summary>
		public bool ShowDifferenceRow
		{
			get
			{
				return DisplayedTransaction.ClaimSequence == 1 && (DisplayedTransaction.DrugCostPaid != null
					|| DisplayedTransaction.CostUpchargePaid != null
					|| DisplayedTransaction.ProfessionalFeePaid != null
					|| DisplayedTransaction.CompoundChargePaid != null
					|| DisplayedTransaction.SpecialServiceFeePaid != null);
			}
			set { }
		}

		public string ShowAcceptedRow
		{
			get
			{
				// Uses the same test as ShowDifferenceRow, but returns the text "*" or "0" instead
				// of a bool.
				return DisplayedTransaction.ClaimSequence == 1 && (DisplayedTransaction.DrugCostPaid != null
					|| DisplayedTransaction.CostUpchargePaid != null
					|| DisplayedTransaction.ProfessionalFeePaid != null
					|| DisplayedTransaction.CompoundChargePaid != null
					|| DisplayedTransaction.SpecialServiceFeePaid != null) ? "*" : "0";
			}
			set { }
		}

		public decimal DrugCostRemaining
		{
			get
			{
				// Billed minus paid for each part; ProfessionalFeeRemaining uses the paid fee that
				// already includes the generic incentive.
				return DrugCost - DrugCostPaid;
			}
			set { }
		}

		public decimal CostUpchargeRemaining
		{
			get
			{
				return CostUpcharge - CostUpchargePaid;
			}
			set { }
		}

		public decimal ProfessionalFeeRemaining
		{
			get
			{
				return ProfessionalFee - ProfessionalFeePaid;
			}
			set { }
		}

		public decimal CompoundChargeRemaining
		{
			get
			{
				return CompoundCharge - CompoundChargePaid;
			}
			set { }
		}

		public decimal SpecialServicesFeeRemaining
		{
			get
			{
				return SpecialServicesFee - SpecialServicesFeePaid;
			}
			set { }
		}

		public decimal PlanPaidRemaining
		{
			get
			{
				// Returns the plan amount unchanged; PreviouslyPaidRemaining likewise returns
				// PreviouslyPaid.
				return PlanPays;
			}
			set { }
		}

		public decimal PreviouslyPaidRemaining
		{
			get
			{
				return PreviouslyPaid;
			}
			set { }
		}

		public decimal TotalCostRemaining
		{
			get
			{
				return TotalCost - TotalCostPaid;
			}
			set { }
		}

		/// <summary>
		/// Supplied by the caller; AmountClaimed falls back to it when there is no first-claim
		/// breakdown.
		/// </summary>
		public decimal PreviouslyNotCovered { get; set; }

		public virtual decimal CoPay
		{
			get
			{
				// Copay, deductible and coinsurance to collect, with each null part skipped. For
				// example, 2.00 + null + 1.50 gives 3.50.
				if (DisplayedTransaction != null)
				{
					decimal result = 0.0m;
					if (DisplayedTransaction.CopayToCollect != null)
						result += DisplayedTransaction.CopayToCollect.Value;
					if (DisplayedTransaction.DeductibleToCollect != null)
						result += DisplayedTransaction.DeductibleToCollect.Value;
					if (DisplayedTransaction.CoInsuranceToCollect != null)
						result += DisplayedTransaction.CoInsuranceToCollect.Value;
					return result;
				}
				return 0.0m;
			}
		}

		public virtual decimal PlanPaid
		{
			get
			{
				if (DisplayedTransaction != null)
				{
					if (DisplayedTransaction.PlanPays != null)
						return DisplayedTransaction.PlanPays.Value;
				}
				return 0.0m;
			}
		}

		public virtual int ReferenceNumber
		{
			get
			{
				if (DisplayedTransaction != null)
				{
					if (DisplayedTransaction.ReferenceNumber != null)
						return (int)DisplayedTransaction.ReferenceNumber.Value;
				}
				return 0;
			}
		}

		public virtual int TraceNumber
		{
			get
			{
				if (DisplayedTransaction != null)
				{
					if (DisplayedTransaction.TraceNumber != null)
						return DisplayedTransaction.TraceNumber.Value;
				}
				return 0;
			}
		}

		public virtual string PayerResponse
		{
			get
			{
				if (DisplayedTransaction != null)
				{
					// Rebuilt on every read from the response codes in the current UI culture,
					// then up to three message lines, each on its own line. OnLanguageChange
					// re-raises it for this reason.
					StringBuilder sb = DisplayedTransaction.CommunicationResponseCodes.DisplayedMessage(null, true, false, CultureInfo.CurrentUICulture);
					if (DisplayedTransaction.MessageData1 != null)
						sb.AppendLine(DisplayedTransaction.MessageData1);
					if (DisplayedTransaction.MessageData2 != null)
						sb.AppendLine(DisplayedTransaction.MessageData2);
					if (DisplayedTransaction.MessageData3 != null)
						sb.AppendLine(DisplayedTransaction.MessageData3);
					return sb.ToString();
				}
				return string.Empty;
			}
		}
	 
		/// <summary>
		/// Only these two properties hold culture-dependent text built in this class.
		/// </summary>
		public override void OnLanguageChange(CultureInfo e)
		{
			base.OnLanguageChange(e);
			RaisePropertyChanged(() => PayerResponse);
			RaisePropertyChanged(() => InsuranceCardDeletedMessage);
		}

		public virtual string InsuranceCardDeletedMessage
		{
			get
			{
				// Returns the localized resource text while the card is marked deleted, otherwise
				// an empty string.
				return InsuranceCardDeleted ? Pharmacy.Presentation.ViewModel.Resources.ClaimTransactionsViewModel.InsuranceCardDeleted : string.Empty;
			}
		}
		 
		public PatientCardDataContract PatientCard { get; set; }

		public Guid CardUniqueId
		{
			get
			{
				// Guid.Empty when no card is set; PatientCard.Card must be set whenever
				// PatientCard is.
				return PatientCard == null ? Guid.Empty : PatientCard.Card.UniqueId;
			}
		}
		 
		bool _isPackCovered;

		/// <summary>
		/// This flag and the compound flags below only re-raise IsToClaim, because it is computed
		/// from them.
		/// </summary>
		public bool IsPackCovered
		{
			get => _isPackCovered;
            set
			{
				_isPackCovered = value;
				RaisePropertyChanged(() => IsToClaim);
			}
		}

		bool _isCompound;
		public bool IsCompound
		{
			get => _isCompound;
            set
			{
				_isCompound = value;
				RaisePropertyChanged(() => IsToClaim);
			}
		}

		bool _canClaimCompoundForOdb;
		public bool CanClaimCompoundForOdb
		{
			get => _canClaimCompoundForOdb;
            set
			{
				_canClaimCompoundForOdb = value;
				RaisePropertyChanged(() => IsToClaim);
			}
		}

		bool _canClaimCompoundForAbc;
		public bool CanClaimCompoundForAbc
		{
			get => _canClaimCompoundForAbc;
            set
			{
				_canClaimCompoundForAbc = value;
				RaisePropertyChanged(() => IsToClaim);
			}
		}

		public bool IsClaimedCompliancePackFee { get; set; }
		 
		/// <summary>
		/// False when there is no transaction or the flag is unset.
		/// </summary>
		public bool CanClaimCompliancePackFee
		{
			get
			{
				if (DisplayedTransaction == null || !DisplayedTransaction.ClaimCompliancePackFee.HasValue)
				{
					return false;
				}

				return DisplayedTransaction.ClaimCompliancePackFee.Value;
			}
		}

		/// <summary>
		/// A stored choice wins first, true or false. Next, any transaction that has a claim
		/// sequence counts as claimed. Otherwise the result is true only during prescription
		/// creation: with an ODB or AB Blue Cross card, compounds need that payer's compound flag
		/// and other drugs need pack coverage; any other card needs pack coverage. In every case
		/// the card must be active. For example, an ODB card with a compound,
		/// CanClaimCompoundForOdb set and an active card gives true.
		/// </summary>
		public virtual bool IsToClaim
		{
			get
			{
				if (PrescriptionServiceClaimStatusDataContract != null && 
				    PrescriptionServiceClaimStatusDataContract.IsToClaim != null &&
				    !PrescriptionServiceClaimStatusDataContract.IsToClaim.Value)
				{
                    return false;
				}
				if (PrescriptionServiceClaimStatusDataContract != null && 
				    PrescriptionServiceClaimStatusDataContract.IsToClaim != null &&
				    PrescriptionServiceClaimStatusDataContract.IsToClaim.Value)
				{
                    return true;
				}

				if (DisplayedTransaction != null && DisplayedTransaction.ClaimSequence != null)
				{
                    return true;
				}

				var result = false;
				 
				if (IsPrescriptionCreation)
				{
					if (PatientCard?.ThirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId)
					{
						result = ((IsCompound && CanClaimCompoundForOdb) || (!IsCompound && IsPackCovered)) && !IsCardInactive;
					}
					else if (PatientCard?.ThirdPartyUniqueId == ConstantUniqueIds.AbBlueCrossThirdPartyUniqueId)
					{
						result = ((IsCompound && CanClaimCompoundForAbc) || (!IsCompound && IsPackCovered)) && !IsCardInactive;
					}
					else
					{
						result = IsPackCovered && !IsCardInactive;
					}
				}

				return result;
			}

			[NotifyWhenDirty]
			set
			{
				// Locking first makes sure the status object exists, since the next line writes
				// into it. The new object takes the currently computed value, which the next line
				// then overwrites.
				IsToClaimLocked = true;
                PrescriptionServiceClaimStatusDataContract.IsToClaim = value;

				RaisePropertyChanged(() => IsToClaim);
                // The event reports when claiming was turned off for a card under a RAMQ
                // agreement.
                EventManager.Publish(new LoadThirdPartiesEvent
                {
					IsRamqInactiveAndUnselected = value == false && PatientCard != null && PatientCard.AdjudicatorAgreementType == AdjudicatorAgreementType.Ramq
				});
            }
		}

		public virtual bool IsToClaimLocked {
			get 
			{
                // Locked means the status object holds an explicit IsToClaim. An object created
                // only for ignore-substitution has IsToClaim null, so it reads as unlocked.
                if (PrescriptionServiceClaimStatusDataContract != null)
                {
                    return PrescriptionServiceClaimStatusDataContract.IsToClaim.HasValue;
                }

                return false;
			} 
		 
			[NotifyWhenDirty]
			set {

				// When locking, a missing status object is created with the current IsToClaim and
				// ignore-substitution values; an existing one is left as it is.
				if (value)
				{
                    if (PrescriptionServiceClaimStatusDataContract == null)
                    {
                        PrescriptionServiceClaimStatusDataContract = new PrescriptionServiceClaimStatusDataContract
                        {
                            CardUniqueId = CardUniqueId,
                            PatientCardUniqueId = PatientCard?.UniqueId,
                            IsToClaim = IsToClaim,
                            IsIgnoreSubstitutionOption = IsIgnoreSubstitutionOption
                        };
                    }
                }
                else if (PrescriptionServiceClaimStatusDataContract == null && IsIgnoreSubstitutionOption)
                    {
                        PrescriptionServiceClaimStatusDataContract = new PrescriptionServiceClaimStatusDataContract
                        {
                            CardUniqueId = CardUniqueId,
						    PatientCardUniqueId = PatientCard?.UniqueId,
						    IsToClaim = null,
						    IsIgnoreSubstitutionOption = IsIgnoreSubstitutionOption
                        };
                }
                else if (IsIgnoreSubstitutionOption && PrescriptionServiceClaimStatusDataContract != null)
                {
                    PrescriptionServiceClaimStatusDataContract.IsToClaim = null;
                }
                else
                {
                    PrescriptionServiceClaimStatusDataContract = null;
                }
                
                RaisePropertyChanged(() => IsToClaimLocked);
				RaisePropertyChanged(() => IsToClaim);

				// IsToClaim is read after the change, so the event reflects the value that now
				// applies.
				EventManager.Publish(new LoadThirdPartiesEvent {
					IsRamqInactiveAndUnselected = IsToClaim == false && PatientCard != null && PatientCard.AdjudicatorAgreementType == AdjudicatorAgreementType.Ramq
				});
			}
		}

		public IClaimingHelper ClaimingHelper { get; set; }

		PrescriptionClaimingWaiveItemViewModel _prescriptionClaimingWaiveItem = new PrescriptionClaimingWaiveItemViewModel();
		public PrescriptionClaimingWaiveItemViewModel PrescriptionClaimingWaiveItem
		{
			get => _prescriptionClaimingWaiveItem;
            set => _prescriptionClaimingWaiveItem = value;
        }

		public bool IsEnabled => !InsuranceCardDeleted;

        /// <summary>
        /// The ignore-substitution control is usable only on an enabled card with substitution
        /// selected.
        /// </summary>
        public bool IsIgnoreSubstitutionEnabled => IsEnabled && SubstitutionSelected;

        public bool IsIgnoreSubstitutionOption
        {
	        get
	        {
		        // Stored in the same status object as the claim choice; false when that object or
		        // the option is missing.
		        if (PrescriptionServiceClaimStatusDataContract != null && 
		            PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption != null)
		        {
			        return PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption.Value;
		        }

		        return false;
	        }

	        [NotifyWhenDirty]
	        set
	        {
		        // The option only takes effect with substitution selected. For example, setting
		        // true while SubstitutionSelected is false stores false.
		        var ignoreSubstitution = value && SubstitutionSelected;

                // A new object is created with IsToClaim unset, so this does not lock the claim.
                if (PrescriptionServiceClaimStatusDataContract == null)
                {
                    PrescriptionServiceClaimStatusDataContract = new PrescriptionServiceClaimStatusDataContract
                    {
                        CardUniqueId = CardUniqueId,
                        PatientCardUniqueId = PatientCard?.UniqueId,
                        IsIgnoreSubstitutionOption = ignoreSubstitution
                    };
                }
                else if (PrescriptionServiceClaimStatusDataContract.IsToClaim != null)
                {
                    PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption = ignoreSubstitution;
                }
                else if (ignoreSubstitution)
                {
                    PrescriptionServiceClaimStatusDataContract.IsIgnoreSubstitutionOption = true;
                }
                else
                {
                    PrescriptionServiceClaimStatusDataContract = null;
                }

                RaisePropertyChanged(() => IsIgnoreSubstitutionOption);
                EventManager.Publish(new LoadThirdPartiesEvent
                {
	                IsRamqInactiveAndUnselected = IsToClaim == false && PatientCard != null && PatientCard.AdjudicatorAgreementType == AdjudicatorAgreementType.Ramq
                });
	        }
        }

        private bool _isCardInactive;
		/// <summary>
		/// Feeds the IsToClaim computation during prescription creation, but its setter raises only
		/// IsEnabled.
		/// </summary>
		public bool IsCardInactive
		{
			get
			{
				return _isCardInactive;
			}
			set
			{
				_isCardInactive = value;
				RaisePropertyChanged(() => IsEnabled);
			}
		}

		public PrescriptionServiceClaimStatusDataContract PrescriptionServiceClaimStatusDataContract { get; set; }

		public DelegateCommand IsToClaimLockCommand { get; private set; }

		public static bool IsToClaimLockCommandCanExecute()
		{
			return true;
		}

		protected void IsToClaimLockCommandExecute()
		{
			this.IsToClaimLocked = !this.IsToClaimLocked;
		}

		public override void HandleDirtyFlag(string propertyName)
		{
			if (this.CanSetDirtyFlag)
			{
				// Each dotted segment of the path is looked up on the current type, and an unknown
				// segment leaves the type unchanged.
				var objectType = this.GetType();
				foreach (var propertyElement in propertyName.Split('.'))
				{
					var info = objectType.GetProperty(propertyElement);
					if (info != null)
					{
						objectType = info.PropertyType;
					}
				}

				base.HandleDirtyFlag(propertyName);
			}

			// Client-side validation is requested on every change, whether or not the dirty flag
			// was set.
			this.MustValidateOnClientSide = true;
		}

		public bool IsPrescriptionCreation { get; set; }

		/// <summary>
		/// Always true, so HandleDirtyFlag always forwards to the base class.
		/// </summary>
		public bool CanSetDirtyFlag
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Null is treated as zero in NotCovered and Uninsured.
		/// </summary>
		public decimal? CompliancePackFee { get; set; }	
		 
		/// <summary>
		/// Appended directly to CardName by CardNameWithClaimStatus.
		/// </summary>
		public string TitleWithClaimStatus { get; set; }

		public bool IsSynchWithInsurer { get; set; }
	}
}
