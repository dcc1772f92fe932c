/*
 * External service kinds where Unknown is -1, so default(ExternalServiceType) is LinkedPharmacies
 * = 0, not Unknown.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.USS.Enum {
    [EnumResource(typeof(Resources.USS.Enum.ExternalServiceType))]
    public enum ExternalServiceType {
        Unknown = -1,
        LinkedPharmacies = 0,
        RxPreparationCenter = 1,
        Provider = 2
    }
}
