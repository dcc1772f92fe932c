/*
 * How tenant synchronization is spread: Weekly is 0, the default, or Monthly.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource((typeof(Resources.Enum.TorsaTroSynchroTenantsDistributionMode)))]
    public enum TorsaTroSynchroTenantsDistributionMode
    {
        Weekly,
        Monthly,
    }
}
