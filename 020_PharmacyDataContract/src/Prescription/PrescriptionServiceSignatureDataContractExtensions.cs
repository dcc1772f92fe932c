/*
 * Fills a prescription service signature's user and supervisor fields from a sign-off user, using
 * two flags to choose which identity goes where. The IUserContext overload converts the context
 * and delegates, so both overloads share one set of rules.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    public static class PrescriptionServiceSignatureDataContractExtensions
    {
        public static void ApplyUser(this PrescriptionServiceSignatureDataContract signature, UserIdentifierForSignOffDataContract user, bool userIsResponsible, bool useOnlySupervisor)
        {
            // A null signature is left alone, and the user is not read in that case.
            if (signature == null)
            {
                return;
            }

            // Supervisor fields are written only in the first branch below; the other two branches
            // leave whatever the signature already held.
            if (!userIsResponsible)
            {
                if (!useOnlySupervisor)
                {
                    // The user signs, and their responsible pharmacist is recorded as supervisor.
                    signature.UserUniqueId = user.UniqueId;
                    signature.UserFullName = user.FullName;
                    signature.SupervisorUniqueId = user.ResponsiblePharmacistId;
                    signature.SupervisorFullName = user.ResponsibleFullName;
                }
                //-- Professional Service verification --//
                else 
                {
                    // The responsible pharmacist is recorded as the signing user, and the user's
                    // own identity is not stored.
                    signature.UserUniqueId = user.ResponsiblePharmacistId;
                    signature.UserFullName = user.ResponsibleFullName;
                }
            }
            else //-- Pharmacy Technician or Intern who is not a supervisor (do not send supervisor information)--//
            {
                signature.UserUniqueId = user.UniqueId;
                signature.UserFullName = user.FullName;
            }
        }

        public static void ApplyUser(this PrescriptionServiceSignatureDataContract signature, IUserContext userContext, bool userIsResponsible, bool useOnlySupervisor)
        {
            // Converts the context first, then applies exactly the same branch rules as the
            // overload above.
            ApplyUser(signature, UserIdentifierForSignOffDataContract.FromIUserContext(userContext), userIsResponsible, useOnlySupervisor);
        }
    }
}
