/*
 * Rx sort choices numbered 0 to 5; ServiceDateDescending is zero and so is the default.
 */
using Infrastructure.DataContract.Attributes;
using RxSortingOrderRes = Infrastructure.DataContract.Resources.Enum.RxSortingOrder;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RxSortingOrderRes))]
    public enum RxSortingOrder
    {
        ServiceDateDescending = 0,
        ProductBrandName = 1,
        RxNumber = 2,
        ProductGenericName = 3,

        /// <summary>
        /// Values 4 and 5 follow the field-based keys above.
        /// </summary>
        AlphabeticalOrder = 4,
        Ascending = 5
    }
}
