/*
 * Email kind; None, value 0, is the default, followed by Home and Work.
 */
using Infrastructure.Common;

namespace Pharmacy.DataContract.Common
{
    public enum TypeEmailContactInfo
    {
        None = 0,
        Home = 1,
        Work = 2
    }
}
