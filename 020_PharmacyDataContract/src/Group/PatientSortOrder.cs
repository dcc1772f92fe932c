/*
 * Patient list ordering, Alphabetical 0 or Location 1, linked through EnumResource to
 * PatientSortOrderRes.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Group;

namespace Pharmacy.DataContract.Group
{
    [EnumResource(typeof(PatientSortOrderRes))]
    public enum PatientSortOrder
    {
        Alphabetical = 0,
        Location = 1
    }
}
