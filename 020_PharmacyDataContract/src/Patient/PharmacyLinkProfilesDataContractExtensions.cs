/*
 * Flattens a link profile into lists of links or ids for lookups and checks.
 * GetPatientPharmacyLinks gathers every link, and most other methods build on it; the significant
 * links are only the main account and the caregivers. Every method tolerates a null profile,
 * yielding an empty list, false or null, and GetPatientLinkGuid returns null rather than an empty
 * list when it finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.DataContract.Patient
{
    public static class PharmacyLinkProfilesDataContractExtensions
    {
        public static List<PatientPharmacyLinkDataContract> GetPatientPharmacyLinks(
            this PharmacyLinkProfilesDataContract pharmacyLinkProfiles, bool removeExpiredLink = false)
        {
            // Links are added in a fixed order: main account, deferred registration, dependents,
            // caregivers, sharing-to, then shared profiles; duplicates are kept and null array
            // elements are passed through.
            var links = new List<PatientPharmacyLinkDataContract>();

            if (pharmacyLinkProfiles?.MainAccount != null)
                links.Add(pharmacyLinkProfiles.MainAccount);

            if (pharmacyLinkProfiles?.DeferredRegistrationLink != null)
                links.Add(pharmacyLinkProfiles.DeferredRegistrationLink);

            if (pharmacyLinkProfiles?.Dependents != null)
                links.AddRange(pharmacyLinkProfiles.Dependents);

            if (pharmacyLinkProfiles?.Caregivers != null)
                links.AddRange(pharmacyLinkProfiles.Caregivers);

            if (pharmacyLinkProfiles?.SharingToProfiles != null)
                links.AddRange(pharmacyLinkProfiles.SharingToProfiles);

            if (pharmacyLinkProfiles?.SharedProfiles != null)
                links.AddRange(pharmacyLinkProfiles.SharedProfiles);

            // Expired links are only filtered out when asked; by default they are returned too.
            if (removeExpiredLink)
            {
                links = links.Where(i=>!PatientPharmacyLinkDataContractExtensions.IsExpired(i)).ToList();
            }

            return links;
        }

        public static List<PatientPharmacyLinkDataContract> GetSignificantLinks(
            this PharmacyLinkProfilesDataContract pharmacyLinkProfiles)
        {
            var links = new List<PatientPharmacyLinkDataContract>();

            if (pharmacyLinkProfiles?.MainAccount != null)
                links.Add(pharmacyLinkProfiles.MainAccount);

            if( pharmacyLinkProfiles?.Caregivers != null)
                links.AddRange(pharmacyLinkProfiles.Caregivers);

            return links;
        }

        public static bool HasSignificantLinkRegistered(this PharmacyLinkProfilesDataContract pharmacyLinkProfiles)
        {
            // True as soon as one significant link qualifies; false when there are none.
            return GetSignificantLinks(pharmacyLinkProfiles).Any(ppl => ppl.IsRegistered(true));
        }

        public static bool HasSignificantLinkRegisteredOrInReview(this PharmacyLinkProfilesDataContract pharmacyLinkProfiles)
        {
            return GetSignificantLinks(pharmacyLinkProfiles).Any(ppl => ppl.IsRegisteredOrInReview(true));
        }

        /// <summary>
        /// Searches all links, expired ones included, and returns the first whose LinkGuid equals
        /// linkGuid, or null; a link with no LinkGuid never matches.
        /// </summary>
        public static PatientPharmacyLinkDataContract GetPatientPharmacyLink(
            this PharmacyLinkProfilesDataContract pharmacyLinkProfiles, Guid linkGuid)
        {
            return pharmacyLinkProfiles
                .GetPatientPharmacyLinks()
                .FirstOrDefault(ppl => ppl.LinkGuid == linkGuid);
        }

        /// <summary>
        /// Example: links with user accounts A, A and none give [A]; links without a
        /// UserAccountGuid are skipped.
        /// </summary>
        public static List<Guid> GetUserAccountGuids(
            this PharmacyLinkProfilesDataContract pharmacyLinkProfiles, bool removeExpiredLink)
        {
            return pharmacyLinkProfiles
                .GetPatientPharmacyLinks(removeExpiredLink)
                .Where(ppl => ppl.UserAccountGuid.HasValue)
                .Select(ppl => ppl.UserAccountGuid.Value)
                .Distinct()
                .ToList();
        }


        /// <summary>
        /// Collects each linked Patient's UniqueId once, skipping links with no Patient and keeping
        /// expired ones.
        /// </summary>
        public static List<Guid> GetPatientUniqueIds(
            this PharmacyLinkProfilesDataContract pharmacyLinkProfiles)
        {
            return pharmacyLinkProfiles
                .GetPatientPharmacyLinks()
                .Where(ppl => ppl.Patient != null)
                .Select(ppl => ppl.Patient.UniqueId)
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The main account guid is kept only when set and not Guid.Empty, caregiver guids only
        /// need a value, and otherPatientLinkGuid is appended as given. Example: main A, caregivers
        /// A and B, other C gives [A, B, C]; with nothing collected the result is null, not an
        /// empty list.
        /// </summary>
        public static List<Guid> GetPatientLinkGuid(
            this PharmacyLinkProfilesDataContract pharmacyLinkProfiles, Guid? otherPatientLinkGuid = null)
        {
            List<Guid> linkGuids = new List<Guid>();

            if (pharmacyLinkProfiles != null && pharmacyLinkProfiles.MainAccount != null)
            {
                if (pharmacyLinkProfiles.MainAccount.LinkGuid.HasValue)
                {
                    if (pharmacyLinkProfiles.MainAccount.LinkGuid.Value != Guid.Empty)
                    {
                        linkGuids.Add(pharmacyLinkProfiles.MainAccount.LinkGuid.Value);
                    }
                }
            }

            if (pharmacyLinkProfiles != null && pharmacyLinkProfiles.Caregivers != null)
            {
                linkGuids.AddRange(pharmacyLinkProfiles.Caregivers.Where(i => i.LinkGuid.HasValue).Select(i => i.LinkGuid.Value));
            }

            if (otherPatientLinkGuid != null)
            {
                linkGuids.Add(otherPatientLinkGuid.Value);
            }

            linkGuids = linkGuids.Distinct().ToList();

            if (linkGuids.Any())
                return linkGuids;

            return null;
        }
    }
}
