/*
 * Sort keys for the sign-off list, with resource text; implicit values run DispenseDate = 0 to
 * RxNumber = 3.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Infrastructure.DataContract.Resources.Enum.SignOffListOrderBy))]
    public enum SignOffListOrderBy
    {
        DispenseDate,
        LastName,
        ProductName,
        RxNumber
    }
}
