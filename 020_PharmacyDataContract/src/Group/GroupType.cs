/*
 * Group kinds linked through EnumResource to GroupTypeRes. The first four take implicit values:
 * None 0, Private 1, Government 2 and RetailGroup 3. The explicit 4 and 5 therefore continue
 * without a gap.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Group;

namespace Pharmacy.DataContract.Group
{
    [EnumResource(typeof(GroupTypeRes))]
    public enum GroupType
    {
        None,
        Private,
        Government,
        RetailGroup,
        HealthCareCenter = 4,
        LongTermCare = 5
    }
}
