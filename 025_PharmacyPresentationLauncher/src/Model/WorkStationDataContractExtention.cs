/*
 * Adds display state to a workstation. A lesson is one whose tenant's PharmacyIndex is L followed
 * by seven digits, e.g. L1234567; lessons on Live tenants are unselected and show a completed
 * suffix.
 */
using System.Text.RegularExpressions;

using Pharmacy.Presentation.Launcher.TrainingLessonsService;

namespace Pharmacy.Presentation.Launcher.Model
{
    public class WorkStationDataContractExtention : WorkStationDataContract
    {
        public bool IsSelected => !IsLesson || !(Tenant.Status == TenantStatus.Live);
        public string NameExtention => IsSelected || !IsLesson
                                           ? Name
                                           : Name + "  -  (" + Resources.Global.Completed + ")";

        private bool IsLesson => Regex.IsMatch(Tenant.PharmacyIndex, "^L\\d{7}$");
    }
}
