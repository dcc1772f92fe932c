/*
 * Contact-information category numbered 0 to 4; Phone is the default.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum CategoryContactInfo
    {
        Phone = 0,
        Email = 1,
        Permanent = 2,
        Personal = 3,
        Registration = 4
    }
}
