using Infrastructure.DataContract.Attributes;

namespace Pharmacy.Presentation.Module.Transaction.Enum
{
	/// <summary>
	/// Liste des actions possibles à la page [Transfer Rx].
	/// </summary>
	[EnumResource(typeof(Resources.Enum.RxDataEntryTransferRxAction))]
	public enum RxDataEntryTransferRxAction
	{
		/// <summary>
		/// Here Refuse is 4, while in RxDataEntryNewRxAction it is 3. The two enums cannot be cast
		/// into each other by value.
		/// </summary>
		CreateTransferAndRefill,
		CreateDeferredTransfer,
		LinkFiles,
		CallPharmacyWithoutProceeding,
		Refuse
	}
}
