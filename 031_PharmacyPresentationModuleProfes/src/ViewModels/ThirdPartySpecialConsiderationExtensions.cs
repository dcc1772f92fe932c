using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.ProfessionalService.ViewModels
{
    /// <summary>
    /// Helpers on the special considerations of a professional service.
    /// </summary>
    public static class ThirdPartySpecialConsiderationExtensions
    {
        /// <summary>
        /// True when the consideration was put in by automatic selection or is a notification,
        /// rather than chosen by the user.
        /// </summary>
        public static bool IsAutomaticSelectionOrNotification(this ThirdPartySpecialConsiderationDataContract specialConsideration)
        {
            return (specialConsideration.AutomaticSelection & (SpecialConsiderationAutomaticSelection.AutomaticSelection | SpecialConsiderationAutomaticSelection.Notification)) != 0;
        }
    }
}
