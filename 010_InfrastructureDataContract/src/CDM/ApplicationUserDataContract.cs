/*
 * Extension helpers over application-user contracts. One picks a specific accepted disclaimer out
 * of an array. The other checks that a user's effective start is not after its effective end. The
 * validator returns a model-state key and a resource message for the first failing check, so a
 * caller can attach the error to the end field. Date checks run before time checks.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    public static class ApplicationUserAcceptedDisclaimerDataContractExtensions
    {
        public static ApplicationUserAcceptedDisclaimerDataContract CyvivexDisclaimer(this ApplicationUserAcceptedDisclaimerDataContract[] acceptedDisclaimers)
        {
            if (acceptedDisclaimers == null)
                return null;

            // A null array returns null, and so does an array with no matching id. With
            // duplicates, the first match in array order is returned.
            return acceptedDisclaimers.FirstOrDefault(i => i.DisclaimerUniqueId == Common.ConstantUniqueIds.CyvivexVersion1TermsAndConditionsDisclaimerUniqueId);
        }
    }

   
    public static class ApplicationUserDataContractExtensions
    {
        /// <summary>
        /// Determines whether the effective dates and times are valid.
        /// </summary>
        /// <param name="applicationUser">The application user.</param>
        /// <param name="modelStateDictionaryKey">The model state dictionary key.</param>
        /// <param name="errorMessage">The error message.</param>
        /// <returns></returns>
        public static bool IsEffectiveDateTimeValid(this ApplicationUserDataContract applicationUser, out string modelStateDictionaryKey, out string errorMessage)
        {
            errorMessage = null;
            modelStateDictionaryKey = null;

            // The dates are compared only when both are set, so a missing bound always passes.
            // Equal dates pass because only a strictly later start fails.
            if (applicationUser.EffectiveStartDate != null && applicationUser.EffectiveEndDate != null)
            {
                if (applicationUser.EffectiveStartDate.Value > applicationUser.EffectiveEndDate.Value)
                {
                    modelStateDictionaryKey = "DataContract.EffectiveEndDate";
                    errorMessage = ApplicationUserDataContractRes.EffectiveDateEndDateMustBeAfterStartDate;
                    return false;
                }
            }

            if (applicationUser.EffectiveStartTime != null && applicationUser.EffectiveEndTime != null)
            {
                // Only the time of day is compared and the date parts are ignored. A start at
                // 17:00 and an end at 09:00 fail even when the end date is days later.
                if (applicationUser.EffectiveStartTime.Value.TimeOfDay > applicationUser.EffectiveEndTime.Value.TimeOfDay)
                {
                    modelStateDictionaryKey = "DataContract.EffectiveEndTime";
                    errorMessage = ApplicationUserDataContractRes.EffectiveDateEndTimeMustBeAfterStartTime;
                    return false;
                }
            }

            return true;
        }
    }
}
