/*
 * Three-way filter: every item, only contacted ones, or only those not contacted.
 */
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.Presentation.Module.Transaction.Enum
{
    [EnumResource(typeof(Resources.Enum.ContactedFilter))]
    public enum ContactedFilter
    {
        All,
        Contacted,
        NotContacted
    }
}
