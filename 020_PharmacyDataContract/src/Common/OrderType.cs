/*
 * Sort direction; Asc, value 0, is the default.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum OrderType
    {
        Asc = 0,
        Desc = 1
    }
}
