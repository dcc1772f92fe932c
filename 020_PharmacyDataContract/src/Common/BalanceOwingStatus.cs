/*
 * Byte-backed balance-owing state numbered 0 to 2, linked through EnumResourceAttribute to its
 * resource type. NoBalanceOwing is the default.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Common;

namespace Pharmacy.DataContract.Common
{
    [EnumResourceAttribute(typeof(Ressource.Common.BalanceOwingStatus))]
    public enum BalanceOwingStatus : byte
    {
        NoBalanceOwing = 0,
        InProgress = 1,
        Completed = 2
    }
}
