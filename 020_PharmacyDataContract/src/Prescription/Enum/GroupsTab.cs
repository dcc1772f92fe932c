/*
 * Tabs numbered 0 to 2. Each Display Name uses nameof, so renaming a member also changes its
 * resource key in GroupsTabRes.
 */
using System.ComponentModel.DataAnnotations;

namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum GroupsTab
    {
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.GroupsTabRes), Name = nameof(DetailsGroup))]
        DetailsGroup,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.GroupsTabRes), Name = nameof(RxList))]
        RxList,
        [Display(ResourceType = typeof(Ressource.Prescription.Enum.GroupsTabRes), Name = nameof(Progression))]
        Progression
    }
}
