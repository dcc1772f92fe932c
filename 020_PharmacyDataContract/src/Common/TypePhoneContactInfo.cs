/*
 * Phone kinds linked through EnumResourceAttribute to its resource type. The numbers skip 5, 6 and
 * 8, so casting those integers yields no named member. None is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Common;

namespace Pharmacy.DataContract.Common
{
    [EnumResourceAttribute(typeof(Ressource.Common.TypePhoneContactInfo))]
    public enum TypePhoneContactInfo
    {
        None = 0,
        Home = 1,
        Work = 2,
        Cell = 3,
        Fax = 4,
        Pager = 7,
        Others = 9,
        Delivery = 10,
        Billing = 11
    }
}
