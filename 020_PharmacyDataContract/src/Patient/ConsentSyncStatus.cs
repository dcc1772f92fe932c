/*
 * Kind of consent sync change, numbered 0 to 3; Unchanged is the default.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    public enum ConsentSyncStatus
    {
        Unchanged = 0,
        Added = 1,
        Deleted = 2,
        Updated = 3
    }
}
