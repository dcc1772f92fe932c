using Infrastructure.DataContract.Attributes;
using Pharmacy.Presentation.Module.Prescription.Resources.Enums;

namespace Pharmacy.Presentation.Module.Prescription.Enums
{
	/// <summary>
	///  Describes the behavior when adjusting a compound.
	/// </summary>
	public enum CompoundProratedQuantityAdjustmentMode
	{
		/// <summary>
		/// No Ingredient or Device quantity is modified.
		/// </summary>
		NoAdjustment,
		/// <summary>
		/// The quantities of all Ingredient are modified.
		/// </summary>
		AdjustAllIngredients,
		/// <summary>
		/// The number of Device and the quantities of all Ingredient are modified.
		/// </summary>
		AdjustAllIngredientsAndDevices,
		/// <summary>
		/// The adjustment was cancelled; nothing is modified.
		/// </summary>
		Cancelled
	}
}
