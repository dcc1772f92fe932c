/*
 * Sort keys for a patient list; LastName is 0, so it is the default order.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientListOrderBy))]
    public enum PatientListOrderBy
    {
        LastName = 0,
        BirthDate = 1,
        LastDispenseDate = 2,
        BirthMonth = 3,
        City = 4,
        PostalCode = 5,
        Group = 6
    }
}
