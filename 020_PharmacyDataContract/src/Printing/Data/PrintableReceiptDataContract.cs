using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Claim;

namespace Pharmacy.DataContract.Printing.Data
{
	/// <summary>
	/// Base class for printed receipts. It holds the claim, the amount owed, and the flags that
	/// decide which template sections are shown.
	/// </summary>
	public class PrintableReceiptDataContract : PrintableDataContract
	{
		public PrintableClaimDataContract PrintableClaimDataContract { get; protected set; }

		public virtual decimal TotalToBePaid { get; set; }

		public virtual bool IsAccount { get; set; }

		public virtual string PrescriptionWithoutDrugName { get; set; }

		/// <summary>
		/// Specifies if the drug name should be included on each line. Used for item listings.
		/// </summary>
		public bool WithDrugName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether is RGAM price details are visible (by printing logic).
		/// </summary>
		/// <value>
		/// <c>true</c> if is RGAM price details visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsRgamPriceDetailsVisible { get; set; }

		public PrintableReceiptDataContract(CultureInfo cultureInfo, System.TimeZoneInfo timeZone)
			: base(cultureInfo, timeZone)
		{
		}

		/// <summary>
		/// Gets or sets a value indicating whether is la suite activated.
		/// </summary>
		/// <value>
		/// <c>true</c> if is la suite activated; otherwise, <c>false</c>.
		/// </value>
		public bool IsLaSuiteActivated { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether is rgam enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if is rgam enabled; otherwise, <c>false</c>.
		/// </value>
		public bool IsRgamEnabled { get; set; }

		public virtual decimal TaxableRxAmount
		{
			get { return decimal.Zero; }
		}

		/// <summary>
		/// Never returns null. A missing claim or a null transaction array gives an empty list, so
		/// callers can use LINQ on the result right away.
		/// </summary>
		public List<BaseClaimTransactionDataContract> ListClaimTransaction(bool includeCash)
		{
			if (this.PrintableClaimDataContract == null)
			{
				return new List<BaseClaimTransactionDataContract>();
			}

			var arrayClaimTransactions = this.PrintableClaimDataContract.ClaimTransactions(includeCash);

			if (arrayClaimTransactions == null)
			{
				return new List<BaseClaimTransactionDataContract>();
			}

			return arrayClaimTransactions.ToList();
		}

		/// <summary>
		/// Counts the payors without cash transactions. The list is built twice; the null check can
		/// never fail.
		/// </summary>
		public int NumberOfPayor()
		{
			if (this.ListClaimTransaction(false) != null)
			{
				return this.ListClaimTransaction(false).Count;
			}

			return 0;
		}

		#region Metadata

		[PrintingMetaData(PrintingMetaDataItem.ChargedToAccountIndicatorVisibility)]
		public string ChargedToAccountIndicatorVisibility
		{
			get { return (this.IsAccount == false) ? PrintableDataContract.Collapsed : PrintableDataContract.Visible; }
		}

		/// <summary>
		/// Specifies if the drug name should be included on each line. Used for item listings.
		/// </summary>
		[PrintingMetaData(PrintingMetaDataItem.PrescriptionWithDrugNameVisibility)]
		public string PrescriptionWithDrugNameVisibility
		{
			// This field and PrescriptionWithoutDrugNameVisibility are always opposites, so
			// exactly one of the two lines prints.
			get { return (this.WithDrugName == false) ? PrintableDataContract.Collapsed : PrintableDataContract.Visible; }
		}

		[PrintingMetaData(PrintingMetaDataItem.PrescriptionWithoutDrugNameVisibility)]
		public string PrescriptionWithoutDrugNameVisibility
		{
			get { return (this.WithDrugName == false) ? PrintableDataContract.Visible : PrintableDataContract.Collapsed; }
		}

		/// <summary>
		/// Gets the receipt RGAM price details visibility.
		/// </summary>
		/// <value>
		/// The receipt RGAM price details visibility.
		/// </value>
		[PrintingMetaData(PrintingMetaDataItem.ReceiptRgamPriceDetailsVisibility)]
		public string ReceiptRgamPriceDetailsVisibility
		{
			get { return (this.IsRgamPriceDetailsVisible == false) ? PrintableDataContract.Collapsed : PrintableDataContract.Visible; }
		}

		/// <summary>
		/// Gets the receipt RGAM enabled visibility.
		/// </summary>
		/// <value>
		/// The receipt RGAM enabled visibility.
		/// </value>
		[PrintingMetaData(PrintingMetaDataItem.ReceiptRgamEnabledVisibility)]
		public string ReceiptRgamEnabledVisibility
		{
			get { return (this.IsRgamEnabled == false) ? PrintableDataContract.Collapsed : PrintableDataContract.Visible; }
		}

		#endregion  //  Metadata
	}
}
