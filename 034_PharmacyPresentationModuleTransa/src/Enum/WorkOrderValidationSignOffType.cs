using Infrastructure.DataContract.Attributes;

namespace Pharmacy.Presentation.Module.Transaction.Enum
{
	/// <summary>
	/// Différents types de remise pour les bons de travail.
	/// </summary>
	[EnumResource(typeof(Resources.Enum.WorkOrderValidationSignOffType))]
	public enum WorkOrderValidationSignOffType
	{
		// Aucune remise n'est faite pour le bon de travail.
		All,

		// Une remise est faite pour les bons de travail de type RxDataEntry.
		RxEntryValidation,
		
		// Une remise est faite les bons de type WorkOrderValidation.
		ContentContainerValidation
	}
}
