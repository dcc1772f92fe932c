/*
 * Adds the transfer-tab members to the prescription presentation contract. Each member is tagged
 * with the TRANSFER layout and one of three groups: transfer-out, transfer-in and
 * original-prescription information. The transfer-in members repeat the first five transfer-out
 * members with a TransferIn prefix and have no completion flag. Establishment and pharmacist texts
 * are get-only, so they can only be read through the interface, while refills, quantities and the
 * stop date can also be written.
 */
#region Imports

using Infrastructure.DataContract.Attributes;

#endregion

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public partial interface IPrescriptionDataPresentation
    {
		#region Properties

		#endregion

        #region TransferTab
		#region TransferOut

		/// <summary>
		/// Refill counts are strings while transferred quantities are decimal?, so the contract
		/// puts no numeric range on refills and allows a quantity to be null.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFEROUT)]
		string TransferredRefills { get; set; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFEROUT)]
		string EstablishmentCityProvincePostalCode { get; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFEROUT)]
		string EstablishmentPhoneNumberFormatted { get; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFEROUT)]
		string TransferringPharmacist { get; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFEROUT)]
		decimal? TransferredQtyNullable { get; set; }

		/// <summary>
		/// A settable flag and the only transfer-out member of type bool; it has no transfer-in
		/// counterpart.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFEROUT)]
		bool CompleteTransferOutWithNumberOfRefillsNotIndicated { get; set; }

		#endregion

		#region TransferIn

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFERIN)]
		string TransferInTransferredRefills { get; set; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFERIN)]
		string TransferInEstablishmentCityProvincePostalCode { get; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFERIN)]
		string TransferInEstablishmentPhoneNumberFormatted { get; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFERIN)]
		string TransferInTransferringPharmacist { get; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.TRANSFERIN)]
		decimal? TransferInTransferredQtyNullable { get; set; }

		#endregion

		#region OriginalRxInformation

		/// <summary>
		/// QtyPrescribed is a separate member from QtyPrescribedNullable in the Quantities group,
		/// although both are decimal?; each carries its own layout and group tag.
		/// </summary>
		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.ORIGINALRXINFORMATION)]
		decimal? QtyPrescribed { get; set; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.ORIGINALRXINFORMATION)]
		string PrescribedRefills { get; set; }

		[ViewModelProperty(ViewModelLayout.TRANSFER, ViewModelGroup.ORIGINALRXINFORMATION)]
		System.DateTime? StopDate { get; set; }

		#endregion
		#endregion
    }
}
