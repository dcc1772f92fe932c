/*
 * Counselling outcomes with fixed values 0 to 7: Accepted is 1, ByTelephone is 7, and the Declined
 * members fill 2 to 6.
 */
using Pharmacy.DataContract.Ressource.TaskItem;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.TaskItem
{
    /// <summary>
    /// Links each value to the same-named resource type under Ressource.TaskItem.
    /// </summary>
    [EnumResourceAttribute(typeof(Ressource.TaskItem.CounsellingType))]
    public enum CounsellingType
    {
        Unknown = 0,
        Accepted = 1,
        DeclinedCounselingNotNeeded = 2,
        DeclinedHadBefore = 3,
        DeclinedCounseledByDoctor = 4,
        DeclinedCounseledByPharmacist = 5,
        DeclinedWillCallPharmacyIfNeeded = 6,
        ByTelephone = 7
    }
}
