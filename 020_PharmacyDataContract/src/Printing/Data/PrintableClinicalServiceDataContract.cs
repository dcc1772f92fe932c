/*
 * Turns a professional (clinical) service and its claim into receipt values for printing, on top
 * of PrintableReceiptDataContract. The constructor stores the service and the claim, then computes
 * the amount due from the claim transactions, so the claim has to be set before that computation
 * runs. The amount comes from the originating transaction's professional fee, or the service's
 * total cost when there is no fee, less whatever the last cash transaction already paid.
 * Drug-specific metadata such as strength, form and pricing breakdown comes back null or empty.
 * Other fields read the service's date, number, name, identifier and total cost.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Printing.Enum;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Printing.Data
{
	public class PrintableClinicalServiceDataContract : PrintableReceiptDataContract
	{
		public ProfessionalServiceDataContract ProfessionalServiceDataContract { get; private set; }

		public bool DisplayServiceDate { get; set; }

		public PrintableClinicalServiceDataContract(ProfessionalServiceDataContract professionalServiceDataContract,
			PrintableClaimDataContract printableClaimDataContract,
			CultureInfo cultureInfo, TimeZoneInfo timeZone)
			: base(cultureInfo, timeZone)
		{
			this.ProfessionalServiceDataContract = professionalServiceDataContract;
			// This has to be set before GetClaimInformation runs, because ListClaimTransaction
			// reads it and returns an empty list when it is null.
			this.PrintableClaimDataContract = printableClaimDataContract;
			this.GetClaimInformation();
			// With WithDrugName true, the base class shows PrescriptionWithDrugNameVisibility and
			// collapses PrescriptionWithoutDrugNameVisibility.
			this.WithDrugName = true;
		}

		public override Pharmacy.DataContract.Printing.Enum.SubstitutionObjectType Type
		{
			get { return Pharmacy.DataContract.Printing.Enum.SubstitutionObjectType.ClinicalService; }
		}

		/// <summary>
		/// Includes cash transactions in the search. The first Originator transaction supplies the
		/// fee, and the last cash transaction supplies the amount already paid.
		/// </summary>
		private void GetClaimInformation()
		{
			var allClaimTransactions = this.ListClaimTransaction(true);

			BaseClaimTransactionDataContract claimTransaction = allClaimTransactions.FirstOrDefault(c => c.ClaimStatus == ClaimStatus.Originator);
			var cashClaimTransaction = allClaimTransactions.LastOrDefault(c => c.IsCashTransaction());

			decimal totalClinicalServiceCost;

			// A fee that is null or zero falls back to the service's TotalCost, and a null
			// TotalCost counts as 0.
			if (claimTransaction != null && claimTransaction.ProfessionalFee != null && claimTransaction.ProfessionalFee != 0)
			{
				totalClinicalServiceCost = (decimal)claimTransaction.ProfessionalFee;
			}
			else
			{
				totalClinicalServiceCost = (decimal)(this.ProfessionalServiceDataContract.TotalCost ?? 0);
			}

			this.TotalToBePaid = totalClinicalServiceCost;
			// Set here so both values exist even when there is no cash transaction; the block
			// below overwrites them.
			this.ToBePaid = this.TotalToBePaid.ToString("F");
			
			if (cashClaimTransaction != null)
			{
				// Example: a fee of 25.00 with PreviouslyPaid of 10.00 gives TotalToBePaid 15.00,
				// formatted with the "F" specifier under the current culture. A null
				// PreviouslyPaid subtracts nothing.
				this.TotalToBePaid = totalClinicalServiceCost - (decimal)(cashClaimTransaction.PreviouslyPaid ?? 0);
				
				this.ToBePaid = this.TotalToBePaid.ToString("F");
			}
		}

		#region PrintableReceiptDataContract Members

		public override bool IsAccount
		{
			// True only when a service is present, it has an account, and IsLaSuiteActivated is
			// set. The base ChargedToAccountIndicatorVisibility reads this value.
			get { return this.ProfessionalServiceDataContract != null && this.ProfessionalServiceDataContract.Account != null && this.IsLaSuiteActivated; }
		}

		/// <summary>
		/// Always Any, whatever the service.
		/// </summary>
		public EnumTaxable TaxableAttribute
		{
			get
			{
				return EnumTaxable.Any;
			}
		}

		#endregion	//	PrintableReceiptDataContract Members

		#region metadata

		[PrintingMetaData(PrintingMetaDataItem.TotalToBePaid)]
		public string ToBePaid { get; set; }

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceDate)]
		public string PrescriptionServiceDate
		{
			get
			{
				// Joins the localized service label, the localized colon text and the service's
				// short date, with no separator between them.
				return string.Format("{0}{1}{2}", this.GetLocalizedValue(PrintingTemplateTag.PrescriptionServiceText), this.GetLocalizedValue(PrintingTemplateTag.ColonText),
					this.ToShortDateString(this.ProfessionalServiceDataContract.ServiceDate, true));
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceDate2)]
		public string PrescriptionServiceDate2
		{
			get
			{
				// Same text as PrescriptionServiceDate, but null unless DisplayServiceDate has
				// been set to true.
				if (this.DisplayServiceDate == false)
				{
					return null;
				}

				return string.Format("{0}{1}{2}", this.GetLocalizedValue(PrintingTemplateTag.PrescriptionServiceText), this.GetLocalizedValue(PrintingTemplateTag.ColonText),
					this.ToShortDateString(this.ProfessionalServiceDataContract.ServiceDate, true));
			}
		}


		[PrintingMetaData(PrintingMetaDataItem.QuantityPrescribed)]
		public string QuantityIssued
		{
			get { return null; }
		}

		[PrintingMetaData(PrintingMetaDataItem.FormattedRxNumber)]
		public string FormattedRxNumber
		{
			// The custom format pads a numeric Number with zeros to seven digits and puts a hyphen
			// before the last three, so 42 prints as 0000-042 and 1234567 prints as 1234-567.
			get { return string.Format("{0:0000-000}", this.ProfessionalServiceDataContract.Number); }
		}

		// ReSharper disable UnusedMember.Global
		[PrintingMetaData(PrintingMetaDataItem.PrescriptionItemName)]
		public string MedicationBrandName
		{
			get { return this.ProfessionalServiceDataContract.GetProfessionalServiceName(this.CultureInfo); }
		}

		[PrintingMetaData(PrintingMetaDataItem.MedicationStrength)]
		public string MedicationStrength
		{
			get
			{
				return null;
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.MedicationForm)]
		public string MedicationForm
		{
			get
			{
				return null;
			}
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionWithoutDrugName)]
		public override string PrescriptionWithoutDrugName
		{
			// Replaces the base value with the localized clinical-service label.
			get { return this.GetLocalizedValue(PrintingTemplateTag.ClinicalServiceText); }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionRgamPrice)]
		public string PrescriptionRgamPrice
		{
			// Drug pricing fields do not apply to a service, so this and the three fields below
			// return empty strings.
			get { return string.Empty; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionDrugCost)]
		public string PrescriptionDrugCost
		{
			get { return string.Empty; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionWholesalerMargin)]
		public string PrescriptionWholesalerMargin
		{
			get { return string.Empty; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionRxCostWithoutFeeMarkup)]
		public string PrescriptionRxCostWithoutFeeMarkup
		{
			get { return string.Empty; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionAllFees)]
		public string PrescriptionAllFees
		{
			// Uses the service's own TotalCost, not the claim fee used for ToBePaid; a null cost
			// prints as zero.
			get { return this.ProfessionalServiceDataContract.TotalCost.GetValueOrDefault().ToString("F"); }
		}

		/// <summary>
		/// Gets the preparation ingredients visibility.
		/// </summary>
		/// <value>
		/// The preparation ingredients visibility.
		/// </value>
		[PrintingMetaData(PrintingMetaDataItem.PreparationIngredientsVisibility)]
		public string PreparationIngredientsVisibility
		{
			// Always collapsed for a clinical service.
			get { return PrintableDataContract.Collapsed; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionProductIdentifier)]
		public string PrescriptionProductIdentifier
		{
			get { return this.ProfessionalServiceDataContract.GetProfessionalServicePin(); }
		}
		
		/// <summary>
		/// Gets the dispenser device indicator visibility.
		/// </summary>
		/// <value>
		/// The dispenser device indicator visibility.
		/// </value>
		[PrintingMetaData(PrintingMetaDataItem.DispenserDeviceIndicatorVisibility)]
		public string DispenserDeviceIndicatorVisibility
		{
			get 
			{
				// Always collapsed for a clinical service.
				return PrintableDataContract.Collapsed;
			}
		}

		#endregion	//	metadata
	}
}
