/*
 * Declares most of the prescription presentation contract: properties an implementing view model
 * exposes, each marked with ViewModelProperty to place it in a layout such as DETAIL, DISDETAIL,
 * OTHER, EXTCOMMUNICATIONMODULE or EXTERNALMODULE, and usually in a group within that layout. The
 * interface is partial, so an implementer must also supply the transfer members declared in the
 * other part. There is no logic here: derived values such as pricing texts, visibility flags and
 * counts are get-only, so they can be read but not assigned through the interface, and their
 * values come from the implementation. Some members also set ContextEvent to
 * ContextViewModelEvent.LoadRxDrugData, and two set CanBeMandatory to true.
 */
#region Imports

using System;
using System.Collections.Generic;

using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;

using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using Pharmacy.Presentation.Helpers;

#endregion

namespace Pharmacy.Presentation.ViewModel.Interface
{
	public partial interface IPrescriptionDataPresentation
	{
		#region Properties

		#endregion

		#region Identification Group

		#region Prescription Is a Disposition

		/// <summary>
		/// This member and the three that follow, up to IsEventsHistoryVisible, use the attribute
		/// with no layout or group. Every other member in both parts passes at least a layout.
		/// </summary>
		[ViewModelProperty]
		bool IsDisIncluded { get; }

		#endregion

		#region Transfers

		/// <summary>
		/// IsTransferIn and IsTransferOut are independent read-only flags. Nothing in the contract
		/// stops an implementation from reporting both or neither, so one cannot be inferred from
		/// the other.
		/// </summary>
		[ViewModelProperty]
		bool IsTransferIn { get; }

		[ViewModelProperty]
		bool IsTransferOut { get; }

		#endregion

		#region Events History

		/// <summary>
		/// Settable, unlike the other flags in this opening section, so a caller can switch
		/// events-history visibility through the interface.
		/// </summary>
		[ViewModelProperty]
		bool IsEventsHistoryVisible { get; set; }

		#endregion

		#region Deferred Status

		/// <summary>
		/// IsDeferred is writable while DeferredEnabled is read-only. The contract does not reject
		/// a write to IsDeferred when DeferredEnabled is false; any such guard has to be in the
		/// implementation.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		bool IsDeferred { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		bool DeferredEnabled { get; }

		#endregion

		#region Statuses
		/// <summary>
		/// The note abbreviation and subject are settable, but RxStatusNoteText below is get-only,
		/// so the note body cannot be assigned through this interface.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string RxStatusNoteAbrv { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string RxStatusNoteSubject { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string RxStatusNoteText { get; }
		#endregion

		#region Discontinuation

		/// <summary>
		/// A settable display flag that shares the IDENTIFICATION group of the DETAIL layout with
		/// the status and deferral members.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		bool ShowDiscontinuationReason { get; set; }

		#endregion

		#region Original RX Information

		/// <summary>
		/// The formatted original number is read-only, while the transferred-to address, city line,
		/// phone and fax that follow are all settable strings.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string OriginalRxNumberFormatted { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string TransferredToEstablishmentAddress { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string TransferredToEstablishmentCityProvincePostalCode { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string TransferredToEstablishmentPhoneNumber { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string TransferredToEstablishmentFaxNumber { get; set; }

		/// <summary>
		/// A settable array, so an implementation can be handed a whole replacement array or null.
		/// Changing elements in place does not go through the setter.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		ListItemDataContract[] TreatmentTypeList { get; set; }

		/// <summary>
		/// A different member from RxLegalStatusText, ProductLegalStatusText and
		/// OriginalRxRxLegalStatusText. Each legal-status text is a member of its own with its own
		/// group tag.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.IDENTIFICATION)]
		string OriginalRxProductLegalStatus { get; set; }
		#endregion
		#endregion

		#region Product Group

		/// <summary>
		/// Settable, so callers can change this modal's visibility through the interface. The Pra
		/// pricing-detail value further down is a separate read-only string.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool IsPraModalVisible { get; set; }
		/// <summary>
		/// Maps each Guid key to one list of pack coverages, because Dictionary keys are unique.
		/// The property is get-only, which stops callers from replacing the dictionary but not from
		/// changing its entries.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		Dictionary<Guid, List<PackCoverageDataContract>> PackCoveragesDictionary { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		string RxLegalStatusText { get; set; }

		/// <summary>
		/// Has no setter, so pack-editing permission is decided entirely by the implementation.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool CanEditPackInfo { get; }

		#region Product

		/// <summary>
		/// The image and thumbnail are WPF BitmapImage objects, which ties every implementer to the
		/// WPF imaging types. Both are settable and carry the LoadRxDrugData context event.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		System.Windows.Media.Imaging.BitmapImage CurrentProductImage { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		System.Windows.Media.Imaging.BitmapImage CurrentProductThumbnail { get; set; }

		/// <summary>
		/// Settable product legal-status text. IsProductExpirationDateVisible below is read-only.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		string ProductLegalStatusText { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool IsProductExpirationDateVisible { get; }

		/// <summary>
		/// The pack description and the counselling-sheet and monograph availability flags are
		/// read-only. They share the LoadRxDrugData context event with the images and coverages
		/// above.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		string ProductPackDescriptionText { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		bool CounsellingSheetAvailable { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		bool MonographAvailable { get; }

		#endregion

		#region Compounding
		/// <summary>
		/// IsCompound is the only settable flag in the compounding section. Apart from it, only the
		/// expiration date and expiration duration can be written; visibility, enablement, totals,
		/// third parties and composition are read-only.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool IsCompound { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool IsCompoundVisible { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool IsCompoundEnabled { get; }
		/// <summary>
		/// The compound totals and costs are non-nullable decimals, so unlike the decimal? pricing
		/// amounts they have no null state to signal a missing value.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		decimal CompoundTotalBilled { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		decimal CompoundTotalPrepared { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		decimal CompoundRxCost { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		decimal CompoundAcquisitionCost { get; }
		/// <summary>
		/// Settable DateTime?, so it may be null. The contract does not link it to
		/// CompoundExpirationDuration below.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		DateTime? CompoundExpirationDate { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		bool IsCompoundRecipeInactiveVisible { get; }
		/// <summary>
		/// Keyed by the StandardThirdParty enum, so it holds at most one Guid per enum value. Being
		/// get-only stops replacement of the dictionary but not changes to its entries.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		Dictionary<Infrastructure.DataContract.Enum.StandardThirdParty, Guid> CompoundThirdParties { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		DataContract.Prescription.PrescriptionCompoundCompositionsDataContract CompoundComposition { get; }
		/// <summary>
		/// A short?, so it ranges up to 32767 or is null. The contract states no unit for it.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRODUCT)]
		short? CompoundExpirationDuration { get; set; }
		#endregion

		#region Pricing

		/// <summary>
		/// Every member of the PRICING group is get-only except TotalCostNullable, BaseCost,
		/// TotalFee and BaseCostTaxAmount, which are declared further down.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		string ApplicableTaxesAbbreviation { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		bool IsFeeSessionProduct { get; }

		/// <summary>
		/// Typed as the base claim transaction class, so an implementation may return any subclass
		/// of it, or null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		Pharmacy.DataContract.Claim.BaseClaimTransactionDataContract CashTransaction { get; }

		/// <summary>
		/// The coverage-paid, not-covered and patient-pays amounts are decimal? and may be null.
		/// ProductMarkup is a plain decimal and cannot be null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal? CoveragePaidAmount { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal? NotCoveredAmount { get; }

		/// <summary>
		/// Read-only visibility flag for the not-covered amount. The contract does not tie it to
		/// whether NotCoveredAmount is null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		bool IsNotCoveredAmountRxDisplayVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal? PatientPaysAmount { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal ProductMarkup { get; }

		/// <summary>
		/// A read-only array property: callers cannot assign a new array through the interface, but
		/// they can still overwrite elements of the array it returns.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		PriceByQuantityDataContract[] PricesByQuantity { get; }

		/// <summary>
		/// The price-code flags and PriceCodeFeeType are read-only. The fee type is an enum from
		/// the pricing contracts, unlike the PriceCode string in the pricing details.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		bool IsPriceCodeSelected { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		bool CanCalculatePriceCode { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
        Infrastructure.DataContract.Pricing.Enum.PricingFeeType PriceCodeFeeType { get; }

		#endregion

		#region Pricing details

		/// <summary>
		/// Only this total is decimal?, so it is the one writable pricing amount that can be empty.
		/// BaseCost, TotalFee and BaseCostTaxAmount are plain decimals.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal? TotalCostNullable { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal BaseCost { get; set; }

		/// <summary>
		/// The base-cost and markup descriptions are read-only text shown next to the numeric
		/// values.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		string BaseCostDescription { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		string MarkupDescription { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal TotalFee { get; set; }

		/// <summary>
		/// IsEditorEnabled and IsAllClaimRefused are read-only flags whose values the
		/// implementation decides.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		bool IsEditorEnabled { get; }
		
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		bool IsAllClaimRefused { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICING)]
		decimal BaseCostTaxAmount { get; set; }
		#region Pricing Values
		/// <summary>
		/// Every pricing-detail value in this region is a read-only string tagged PRICINGDETAILS.
		/// Unit cost, markup, fees and profit therefore reach consumers as text and cannot be
		/// written back.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string Quantity { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string Duration { get; }
		/// <summary>
		/// A string member, separate from the PriceCodeFeeType enum and the price-code flags in the
		/// PRICING group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string PriceCode { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string CostBase { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string UnitCost { get; }
		/// <summary>
		/// Read-only pricing text. It is not connected to the settable IsPraModalVisible flag in
		/// the Product group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string Pra { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string Markup { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string MarkupType { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string UpCharge { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string UpChargeType { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string PharmacistFee { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string PharmacistFeeCode { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string BasePrice { get; }
		/// <summary>
		/// The cumulative totals are separate read-only strings: base price with markup, then with
		/// up-charge, and selling cost with the various fees. The interface does not relate them,
		/// so any arithmetic linking them belongs to the implementation.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string BasePriceAndMarkup { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string BasePriceAndMarkupAndUpCharge { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string SellingCostAndAdditionalFee { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string SellingCostAndPharmacistFee { get; }
		/// <summary>
		/// Profit is text like the other details, so it cannot be compared or summed as a number
		/// without parsing.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string Profit { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string SellingCostPharmacistFeeAndCompliancePackFee { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string CompoundingFee { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string SellingCostPharmacistFeeAndCompoundingFee { get; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRICINGDETAILS)]
		string SpecialServiceFee { get; }
		#endregion
		#endregion
		#endregion

		#region Quantities Group

		/// <summary>
		/// A settable string, distinct from the read-only RemainingRefills string under DISDETAIL.
		/// In this group refill counts are text while quantities are decimal?.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		string RefillsRemaining { get; set; }

		/// <summary>
		/// A decimal? tagged QUANTITIES, not to be confused with the read-only string
		/// QtyTotalIssued under DISDETAIL.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		decimal? QtyTotalIssuedNullable { get; set; }

		/// <summary>
		/// Numeric rather than text, like RemainingDaysFormatted (int?) further down, so both can
		/// be null and neither is typed as a display string.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		decimal? QtyIssuedFormatted { get; set; }

		/// <summary>
		/// A decimal? in QUANTITIES that stands apart from QtyPrescribed in the transfer part and
		/// from OriginalRxQtyTotalPrescribed below.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		decimal? QtyPrescribedNullable { get; set; }

		/// <summary>
		/// Settable refill count held as a string, so the contract does not restrict it to digits.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		string NumberOfRefillsString { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		int? RemainingDaysFormatted { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		decimal? RemainingQty { get; set; }

		/// <summary>
		/// A read-only pair with the warning text that follows. The contract does not guarantee the
		/// text is empty when the flag is false.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		bool IsRefillsExpiringSoonWarningVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.QUANTITIES)]
		string RefillsExpiringSoonWarningText { get; }

		#endregion

		#region Information Group

		#region Info Prescriber
		/// <summary>
		/// Name, licence and address here are settable under ORIGINALRX. PrescriberLicense is a
		/// different member from the read-only PrescriberLicence in the Prescriber tab.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string PrescriberName { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string PrescriberLicense { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string PrescriberAddress { get; set; }
		/// <summary>
		/// This member is tagged ViewModelGroup.NONE, as are the other six using that group: the
		/// fax and type below, OriginalRxRxLegalStatusText, OriginalRxIsMoreDetailButtonVisible,
		/// OriginalRxQtyTotalPrescribed and DosageSelectedIndex.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE)]
		string OriginalRxPrescriberPhone { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE)]
		string OriginalRxPrescriberFax { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE)]
		string OriginalRxPrescriberType { get; set; }
        #endregion
        #region Original RX
		/// <summary>
		/// A settable flag. The Save and Print button visibility flags below are read-only, so
		/// callers cannot force those buttons on or off.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool EditionMode { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string MedicationBrandName { get; set; }

		/// <summary>
		/// The patient name, birth date, phone and address are read-only. The birth date is
		/// DateTime?, so readers must handle null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string PatientName { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		DateTime? PatientDateOfBirth { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string PatientPhone { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string PatientAddress { get; }

		/// <summary>
		/// The remote-editing, product-search and legal-status visibility flags are read-only and
		/// decided by the implementation.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool IsEditingRemotelyPrescribedRx { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool IsProductSearchEnabled { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool RxLegalStatusIsVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE)]
		string OriginalRxRxLegalStatusText { get; }

		/// <summary>
		/// Settable, and the property has the same name as its type.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		PrescriptionAttribute PrescriptionAttribute { get; set; }

		/// <summary>
		/// CustomSig and SigDecodedApplication are settable strings. They are separate members from
		/// the SigDisplay text in the Dosage tab.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string CustomSig { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string SigDecodedApplication { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE)]
		bool OriginalRxIsMoreDetailButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool IsSaveButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool IsPrintButtonVisible { get; }

		/// <summary>
		/// A settable decimal? in the NONE group. TotalDaysSupply below is a read-only int? with
		/// its own visibility flag.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE)]
		decimal? OriginalRxQtyTotalPrescribed { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		int? TotalDaysSupply { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool TotalDaysSupplyIsVisible { get; }

		#region Indication

		/// <summary>
		/// The indication type, code and description are read-only strings for the original
		/// prescription. They are distinct from the settable IndicationDisplay in the Dosage tab.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string OriginalRxIndicationType { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string OriginalRxIndicationCode { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string OriginalRxIndicationDescription { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string ProductSelectionText { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool IsProductSelectionVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		bool IsExtraInfoVisible { get; }

		/// <summary>
		/// The administration route name and MinimumRefillInterval are read-only. The interval is
		/// short? and may be null, and the contract states no unit for it.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		string AdministrationRouteName { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ORIGINALRX)]
		short? MinimumRefillInterval { get; }

		#endregion
		#endregion
		#endregion

		#region Parameters Group

		#region Information

		/// <summary>
		/// The DISDETAIL layout begins here. Every member from here down to the
		/// administration-instruction strings is read-only, so this contract offers no way to write
		/// those Dis details back.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsStopButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsChangeRxStatusButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsImportButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsViewPrescriptionHistoryButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsConsultationPrescriptionCompleted { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsMoreDetailButtonVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsIssueButtonEnabled { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsShowImportOption { get; }

		/// <summary>
		/// Exposes a nested view model through its interface type. The property cannot be
		/// reassigned here, but the returned object may have settable members of its own.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		IPrescriptionDisImportOptionsViewModel PrescriptionDisImportOption { get; }

		/// <summary>
		/// Numbers, status and dates in this section, including WrittenDate, are strings, so they
		/// arrive as text rather than as DateTime or numeric values.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PinRxNumber { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string StatusCode { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string WrittenDate { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string Attribute { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsEligibleForTrialVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDispensingAllowedPeriodVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string InferredIndicator { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAuthority { get; }

		/// <summary>
		/// IsAllowedPeriodToPresent is a separate flag beside the From and To strings. The active
		/// period and the administration-instruction period use the same From, To and flag pattern.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispensingAllowedPeriodFrom { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsAllowedPeriodToPresent { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispensingAllowedPeriodTo { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string IssueIndicator { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string NoteIndicator { get; }

		/// <summary>
		/// The ineligibility reason and its visibility flag are separate read-only members. The
		/// contract does not make one depend on the other.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string EhrIneligibleReason { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsEhrIneligibleReasonVisible { get; }

		/// <summary>
		/// The indication, detected-issue and authorization-reason collections are
		/// ObservableConcurrentCollection instances exposed get-only, so callers cannot swap the
		/// collection reference.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ObservableConcurrentCollection<IDisPrescriptionIndicationViewModel> DisIndications { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ObservableConcurrentCollection<IDisPrescriptionDetectedIssueViewModel> DisDetectedIssues { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ObservableConcurrentCollection<IDisAuthorizationReasonViewModel> DisAuthorizationReasons { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDetectedIssueVisible { get; }
		#endregion
		#region Dosage
		/// <summary>
		/// The dosage details are read-only display strings. The observation, sig and
		/// dispense-instruction visibility flags below are independent of them.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string TreatmentType { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string EligibleForTrial { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispensableIndicator { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string AllowedSubstitution { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DrugDescription { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsObservationVisible { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsSigDetailVisible { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDispenseInstructionVisible { get; }
		#endregion
		#region Quantities
		/// <summary>
		/// Quantities in the Dis view are strings. TotalQuantityPrescribed is the only one in this
		/// region with a visibility flag.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string TotalQuantityPrescribed { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsTotalQuantityPrescribedVisible { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstFillQuantity { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstFillPickupDate { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string RemainingRefills { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string RemainingRefillsQuantity { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string RecentFillQuantity { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string RecentFillPickupDate { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string TotalRefillsGiven { get; }
		/// <summary>
		/// A read-only string, not the decimal? QtyTotalIssuedNullable used in the DETAIL layout.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string QtyTotalIssued { get; }
		#endregion
		#region Prescriber
		/// <summary>
		/// This region mixes owning-pharmacy, prescriber, supervisor, data-enterer and
		/// dispense-location text. IsDispense is a read-only flag among these strings.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string OwningPharmacyLocationAllowSubstitution { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DrugForm { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PrescribedBy { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PrescribedByName { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PrescribedByType { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PrescribedByLicense { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string SupervisorName { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DataEntererName { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDispense { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseFacilityIdAndLocationName { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseLocationAddress { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseLocationCity { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseLocationProvinceAndCountry { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseLocationPostalCode { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseLocationTelephone { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseSupervisorName { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DispenseDataEntererName { get; }
		/// <summary>
		/// Read-only enablement flags for the history command and the authorization code.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool MedicationPrescriptionHistoryCommandIsEnabled { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsAuthorizationCodeVisible { get; }

		/// <summary>
		/// Validation of Prescriber Location details to search for possible duplicate locations in db 
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool CanFetchPrescriberLocationDetails { get; }

		/// <summary>
		/// Validation of OwningPharmacyLocation details to search for possible duplicate locations in db 
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool CanFetchOwningPharmacyLocationDetails { get; }

		#endregion

		#region ProductBox
		/// <summary>
		/// The product-box values are read-only strings. The composition-visibility and compound
		/// flags close the region.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisProductIdentifier { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDrugName { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDrugForm { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDrugContainerType { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDrugContainerQuantity { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDrugDescription { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisProductCompositionVisible { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisProductCompound { get; }
		#endregion
		#region RefusalTab

		/// <summary>
		/// The refusals collection and RefusalsCount are separate members. The count is a string
		/// that the contract does not bind to the collection's size; history and dispenses use the
		/// same pattern.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ObservableConcurrentCollection<IDisRefusalItemViewModel> Refusals { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string RefusalsCount { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsRefusalsTabVisible { get; }

		#endregion
		#region HistoryTab

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisPrescriptionHistoryVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ObservableConcurrentCollection<IDisPrescriptionHistoryItemViewModel> PrescriptionHistory { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PrescriptionHistoryCount { get; }

		#endregion

		#region DisTab
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisDispensesVisible { get; }
		/// <summary>
		/// CurrentDisDispense has the item type of this collection, but the contract does not
		/// require it to be one of the collection's elements, or non-null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ObservableConcurrentCollection<IDisDispenseItemViewModel> DisDispenses { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDispensesCount { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		IDisDispenseItemViewModel CurrentDisDispense { get; }
		/// <summary>
		/// The pagination visibility flag and the loaded-quantity text are read-only and separate
		/// from DisDispensesCount.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisServicePaginationVisible { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisServicePaginationLoadedQuantity { get; }
		#endregion
		#region DisImportSummary

		/// <summary>
		/// Read-only flags for the import summary; IsDomainOe follows. The summary warning flag and
		/// its text are separate members.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsRxDisOnly { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDomainOe { get;  }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisSummaryWarningVisible { get;  }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisSummaryWarningText { get;  }

		/// <summary>
		/// IsNotOtcPrescription and IsOtcPrescription are both exposed read-only. The contract does
		/// not force them to be opposites, so each must be read on its own.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsNotOtcPrescription { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsOtcPrescription { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDispenseEditorVisible { get; }

		/// <summary>
		/// A read-only string. Its visibility is given separately by IsPreviousRxDisNumberVisible
		/// in the DISSUMMARY group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string PreviousRxDisNumber { get; }
	
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsDisDispenseSelected { get;  }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool ShowChangeDisRxStatusParameters { get; }

		/// <summary>
		/// The active period follows the From, To and presence-flag layout. IsOtcActiveEndDate is a
		/// further read-only flag beside it.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsActivePeriodVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string ActivePeriodFrom { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string ActivePeriodTo { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsActivePeriodToPresent { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsOtcActiveEndDate { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool IsRxDurationTimeToVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string RxDurationTime { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string TransmissionMethod { get; }

		/// <summary>
		/// The first indication is split into three code-and-text pairs: diagnose, symptom and
		/// other indication. Each part is a separate read-only string.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstIndicationDiagnoseCode { get; }
		
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstIndicationDiagnoseText { get; }
		
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstIndicationSymptomCode { get; }
		
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstIndicationSymptomText { get; }
		
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstIndicationOtherIndicationCode { get; }
		
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string FirstIndicationOtherIndicationText { get; }

		/// <summary>
		/// Issued quantity, durations, interval, refills and days supply are read-only text, not
		/// numbers.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisQtyIssued { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisFillDuration { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDispenseInterval { get; }
		
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisNumberOfRefills { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisFirstFillDuration { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisFirstFillExpiryDate { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisDaysSupply { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisQtyPrescribed { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisFirstDispenseQty { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisFirstDispensePickupDate { get; }

		/// <summary>
		/// A read-only array of list items here, whereas TreatmentTypeList in the Identification
		/// group is settable.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		ListItemDataContract [] RxStatusList { get; }

		/// <summary>
		/// The administration instructions are read-only strings, and the period end has its own
		/// visibility flag.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionMaximumDoses { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionSig { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionRouteCode { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionPeriodFrom { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		bool DisAdministrationInstructionPeriodToVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionPeriodTo { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionDosageInstructions { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.INFORMATION)]
		string DisAdministrationInstructionAdditionalSig { get; }
		#endregion
		#endregion

		#region DosageTab
		/// <summary>
		/// Visibility flag for the Dosage group, tagged DOSAGE under DETAIL.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE)]
		bool IsVisible { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE)]
		bool IsNoteVisible { get; }

		/// <summary>
		/// A settable warning flag, unlike the read-only IsVisible and IsNoteVisible above.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE)]
		bool IsMonthlyStartDayWarningVisible { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE)]
		string SigAndIndicationDecodedDisplay { get; set; }

		/// <summary>
		/// One of only two members that set CanBeMandatory to true; the other is
		/// IsPrescriberNameRequired. The sig, indication and combined texts in this tab are all
		/// settable.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, CanBeMandatory = true)]
		string SigDisplay { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE)]
		string IndicationDisplay { get; set; }

		#region Release Status
        /// <summary>
        /// The release-status enablement flag and the tooltip are both settable. Their attribute
        /// passes the OTHER and DETAIL layout values.
        /// </summary>
        [ViewModelProperty(ViewModelLayout.OTHER, ViewModelLayout.DETAIL)]
        bool IsReleaseStatusEnabled { get; set; }

		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelLayout.DETAIL)]
		string ReleaseStatusTooltip { get; set; }
		#endregion

		#region Hands-on Assistant configuration
		/// <summary>
		/// A plain int in the NONE group. The contract sets no range, so values such as -1 or an
		/// index past the end are not rejected here.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.NONE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		int DosageSelectedIndex { get; set; }

		/// <summary>
		/// The calendar type, its text and the three calendar-kind flags below are all settable.
		/// Nothing in the contract keeps them consistent, so an implementation must update them
		/// together.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		HoaCalendarType HoaSelectedCalendarType { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		string HoaSelectedCalendarTypeText { get; set; }
		/// <summary>
		/// Both dates are DateTime? and may be null. The contract does not require the start to
		/// precede the end.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		DateTime? HoaStartDate { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		DateTime? HoaEndDate { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		bool HoaIsAdvancedCalendarType { get; set; }
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		bool HoaIsCyclicCalendarType { get; set; }
		/// <summary>
		/// A uint, so the cycle length cannot be negative, although zero is allowed by the type.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		uint HoaCycleLength { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		bool HoaIsEvenOddDayCalendarType { get; set; }
		/// <summary>
		/// A nullable enum, so readers must handle the case where no even or odd day has been
		/// chosen.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		HoaCalendarEvenOddDay? HoaSelectedEvenOddDay { get; set; }

		/// <summary>
		/// Settable compliance-pack instruction text. Like the rest of this region, it carries the
		/// LoadRxDrugData context event.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.DOSAGE, ContextEvent = ContextViewModelEvent.LoadRxDrugData)]
		string HoaCompliancePackInstructions { get; set; }
		#endregion
		#endregion

		#region DispensingOptionsTab

		/// <summary>
		/// The dispensing-options flags are read-only and tagged with the OTHER layout.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelGroup.DISPENSINGOPTIONS)]
		bool IsSourceVisible { get; }

		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelGroup.DISPENSINGOPTIONS)]
		bool IsProductSelected { get; }

		#endregion

		#region PrescriberTab

		/// <summary>
		/// The restriction and required-name flags are read-only. IsPrescriberSearch below is the
		/// only settable flag in this tab.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		bool IsPrescriberContainsRestrictions { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER, CanBeMandatory = true)]
		bool IsPrescriberNameRequired { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		bool IsPrescriberSearch { get; set; }

		/// <summary>
		/// PrescriberLicence, PrescriberType, PrescriberPhone and PrescriberFax are read-only here,
		/// unlike the settable prescriber fields in the Original RX group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		string PrescriberLicence { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		string PrescriberType { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		string PrescriberPhone { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		string PrescriberFax { get; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		bool ShowPrescriberSearchEstablishment { get; }

		/// <summary>
		/// Settable, so the whole collection can be replaced. EstablishmentSelectedValue is a Guid?
		/// that the contract does not require to match an item in the list.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		ObservableConcurrentCollection<Infrastructure.DataContract.Prescription.PrescriberEstablishmentListInfo> EstablishmentListInfoItems { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		Guid? EstablishmentSelectedValue { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.PRESCRIBER)]
		string PrescriberAdditionalInfo { get; }

		#endregion

		#region Stakeholders Tab

		/// <summary>
		/// A settable collection whose attribute passes the OTHER and DETAIL layout values. The
		/// stakeholder grid items below use the STAKEHOLDERS group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelLayout.DETAIL)]
		ObservableConcurrentCollection<AccountViewModel> Accounts { get; set; }

		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelGroup.STAKEHOLDERS)]
		ObservableConcurrentCollection<PrescriptionStakeholderGridViewItemModel> OtherStakeholdersGridViewItems { get; set; }

		#endregion

		#region SpecialConsiderationsTab

		/// <summary>
		/// Exposes a concrete handler class rather than an interface, and it is settable.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelGroup.SPECIALCONSIDERATIONS)]
		Pharmacy.Presentation.DataHandler.SpecialConsiderationHandler Handler { get; set; }

		/// <summary>
		/// Keyed by the patient card contract, so lookups use that type's Equals and GetHashCode,
		/// which means reference equality unless they are overridden.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelGroup.SPECIALCONSIDERATIONS)]
		Dictionary<Pharmacy.DataContract.Patient.PatientCardDataContract, ThirdPartyDataContract> PatientThirdParties { get; set; }

		/// <summary>
		/// A settable array of third-party group view models, typed by their interface.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.OTHER, ViewModelGroup.SPECIALCONSIDERATIONS)]
		Pharmacy.Presentation.Container.Interface.IThirdPartyGroupViewModel[] InsuranceGroups { get; set; }

		#endregion

		#region External Communication

		/// <summary>
		/// The header text uses the EXTCOMMUNICATIONMODULE layout with no group. The prescriptions
		/// collection below adds the ERAR group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.EXTCOMMUNICATIONMODULE)]
		string ExtCommTabHeader { get; }

		[ViewModelProperty(ViewModelLayout.EXTCOMMUNICATIONMODULE, ViewModelGroup.ERAR)]
		ObservableConcurrentCollection<Container.Interface.Prescription.ITorsaTroErarPrescriptionViewModel> ErarPrescriptions { get; }

		#endregion


		#region DisSummaryTab
		/// <summary>
		/// Unlike the Dis detail members, six DISSUMMARY members are settable:
		/// IndicationCodeUniqueId, IsPaperAuthoritativeSource, IsPrescriptionTransferred,
		/// DisDispenseAllowedEndedDate, IndicationType and IndicationDescription.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		string DisStatusCode { get; }
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsDisExcludable { get;  }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsDisExcludedVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsPreviousRxDisNumberVisible { get; }

		/// <summary>
		/// The indication visibility and the single-indication visibility and enablement flags are
		/// read-only.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsIndicationVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsSingleIndicationVisible{ get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsSingleIndicationEnabled{ get; }

		/// <summary>
		/// A Guid? that may be null when no indication code is selected.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		Guid? IndicationCodeUniqueId { get; set;}

		/// <summary>
		/// IsPaperAuthoritativeSource is settable while IsElectronicSource is read-only. The
		/// contract does not force them to be opposites.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsPaperAuthoritativeSource { get; set;}

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsAuthoritativeSourceEnabled { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsAuthoritativeSourceVisible { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsElectronicSource { get; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsPrescriptionTransferVisible { get;  }

		/// <summary>
		/// A settable transfer flag. Its visibility comes from the read-only
		/// IsPrescriptionTransferVisible above.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsPrescriptionTransferred{ get; set; }

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		bool IsDispenseAllowedEndedVisible{ get; }

		/// <summary>
		/// A settable DateTime? that may be null. Its visibility is given by
		/// IsDispenseAllowedEndedVisible.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		DateTime? DisDispenseAllowedEndedDate { get; set;}

		/// <summary>
		/// The indication type enum and its description are both settable and are not tied together
		/// by the contract.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
        Pharmacy.DataContract.Prescription.Enum.IndicationType IndicationType {get; set;}

		[ViewModelProperty(ViewModelLayout.DISDETAIL, ViewModelGroup.DISSUMMARY)]
		string IndicationDescription {get; set;}
		#endregion

		#region NmsTab

		/// <summary>
		/// The only member that uses the EXTERNALMODULE layout, and it has no group.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.EXTERNALMODULE)]
		bool IsNmsTabVisible { get; }
		#endregion

		#region AdmServVaccineTab

		/// <summary>
		/// Each administered-service tab pairs a settable list of product-category results with a
		/// settable Guid? selection. The contract does not check that the selection is in the list.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVVACCINE)]
		ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> AdministeredVaccineList { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVVACCINE)]
		Guid? AdministeredVaccine { get; set; }

		#endregion

		#region AdmServTrainingTab

		/// <summary>
		/// The training tab uses the same list-plus-selection pattern, tagged
		/// ADMINISTEREDSERVTRAINING.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVTRAINING)]
		ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> AdminTrainingServiceList { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVTRAINING)]
		Guid? AdminTrainingService { get; set; }

		#endregion

		#region AdmServDeprescribingTab

		/// <summary>
		/// The deprescribing tab uses the same pattern; its selection is a Guid? and may be null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVDEPRESCRIBING)]
		ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> AdminDeprescribingServiceList { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVDEPRESCRIBING)]
		Guid? AdminDeprescribingService { get; set; }
		#endregion

		#region AdmServPatientSupportProgramTab

		/// <summary>
		/// The patient support program tab uses the same list and nullable selection, tagged
		/// ADMINISTEREDSERVPATIENTSUPPORSPROGRAM.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVPATIENTSUPPORSPROGRAM)]
		ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> SupportProgramList { get; set; }

		[ViewModelProperty(ViewModelLayout.DETAIL, ViewModelGroup.ADMINISTEREDSERVPATIENTSUPPORSPROGRAM)]
		Guid? SupportProgram { get; set; }
		#endregion
    }
}
