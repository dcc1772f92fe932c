/*
 * Product detail choices. WithoutName is 0 and the enum is not Flags, so its values are compared
 * as a whole.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
	[EnumResource(typeof(Resources.Enum.PrintProductDetails))]
	public enum PrintProductDetails
	{
		WithoutName = 0x0,
		WithName = 0x1,
		WithNameAndPreparationIngredients = 0x2,
        /// <summary>
        /// From here on the values are powers of two: 0x4, 0x8 and 0x10.
        /// </summary>
        PrintAllProducts = 0x4,
        PrintOnlyNamesWithPrice = 0x8,
        PrintOnlyNamesWithoutPrice = 0x10
	}
}
