/*
 * Sort keys for patients listed by dispense; numbers differ from PatientListOrderBy, e.g.
 * BirthMonth is 5 here and 3 there.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(Resources.Enum.PatientListBasedOnDispenseOrderBy))]
    public enum PatientListBasedOnDispenseOrderBy
    {
        LastName = 0,
        BirthDate = 1,
        ServiceDate = 2,
        RxNumber = 3,
        ProductName = 4,
        BirthMonth = 5,
        City = 6,
        PostalCode = 7,
        Group = 8,
        Prescriber = 9,
    }
}
