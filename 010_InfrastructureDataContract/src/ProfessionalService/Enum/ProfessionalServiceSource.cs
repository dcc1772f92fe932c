/*
 * Lists where a professional service came from, numbered implicitly from ManualWebSite = 0 to
 * RxAutomation = 16.
 */
namespace Infrastructure.DataContract.ProfessionalService.Enum {
    public enum ProfessionalServiceSource {
        ManualWebSite,

        ClinicalServicesPortal,

        /// <summary>
        /// Pas disponible dans le frontend
        /// </summary>
        RxConsultAction,

        AdministrativeService,

        Manual,

        Iphone,

        Marketplace,

        SendMeds,

        /// <summary>
        /// Unknown is 8 by position, not 0, and inserting a member above it would shift its value
        /// and every later one.
        /// </summary>
        Unknown,

        Eco,

        Historic,

        Workflow,

        PharmacyAccess,

        PharmacyApplication,

        BeernEncounter,

        BeernVaccinAdministration,

        RxAutomation
    }
}
