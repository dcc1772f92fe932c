using Infrastructure.DataContract.Attributes;

namespace Pharmacy.Presentation.Module.Transaction.Enum
{
	/// <summary>
	/// Liste des actions possibles à la page [Create Rx Ordonnance].
	/// </summary>
	[EnumResource(typeof(Resources.Enum.RxDataEntryNewRxAction))]
	public enum RxDataEntryNewRxAction
	{
		/// <summary>
		/// Values follow declaration order, 0 to 3.
		/// </summary>
		CreateRxAndRefill,
		CreateDeferredRx,
		LinkFiles,
		Refuse
	}
}
