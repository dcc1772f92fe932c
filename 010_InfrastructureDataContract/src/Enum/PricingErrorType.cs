namespace Infrastructure.DataContract.Enum
{
	/// <summary>
	/// Pricing error types. Ranged from 0 - 99.
	/// </summary>
	public enum PricingErrorType
	{
		/// <summary>
		/// Zero means success, so a default-initialized value reads as no error.
		/// </summary>
		NoError = 0,

		PricingNotFound = 1,

		PricingGridOptionNotSupported = 2,

		PricingDoesNotSupportCompound = 3
	}
}
