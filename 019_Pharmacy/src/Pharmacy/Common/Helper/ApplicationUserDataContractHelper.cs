/*
 * Builds and searches the list of pharmacist users for a tenant. GetAvailablePharmacists fetches
 * users from the CDM client, drops those whose professional type is Unspecified, and then calls
 * SuffixWithLoginName so that users sharing a health professional id carry their login.
 * FindPharmacistForUser looks a user up in such a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;

namespace Pharmacy.Common.Helper
{
  public static class ApplicationUserDataContractHelper
  {
    /// <summary>
    /// Example: two users sharing one health professional id, with logins a and b, get the suffixes
    /// (a) and (b). Users with a unique id or no health professional are left untouched.
    /// </summary>
    public static void SuffixWithLoginName(List<ApplicationUserDataContract> pharmacistAvalaibleList)
    {
      var duplicateHealthProfessionalUniqueIds = pharmacistAvalaibleList.Where(i => i.HealthProfessional != null)
        .Select(i => i.HealthProfessional.UniqueId).GroupBy(i => i)
        .Where(i => i.Count() > 1).Select(i => i.Key).ToArray();

      foreach (var user in pharmacistAvalaibleList
        .Where(i => i.HealthProfessional != null &&
                    duplicateHealthProfessionalUniqueIds.Contains(i.HealthProfessional.UniqueId)).ToArray())
      {
        user.HealthProfessional.LoginSuffix = $"({user.Login})";
      }
    }

    /// <summary>
    /// Guid.Empty returns null without searching. Any other id returns the first user with that
    /// health professional id, or null if none matches.
    /// </summary>
    public static ApplicationUserDataContract FindPharmacistForUser(Guid healthProfessionalUid,
      List<ApplicationUserDataContract> availablePharmacists)
    {
      if (healthProfessionalUid != Guid.Empty)
      {
        var select =
          availablePharmacists.FirstOrDefault(o =>
            o.HealthProfessional.UniqueId == healthProfessionalUid);

        if (select != null)
        {
          return select;
        }
      }

      return null;
    }

    public static List<ApplicationUserDataContract> GetAvailablePharmacists(short tenantId,
      IPharmacyCdmServiceSimpleClient cdmClient)
    {
      // A null reply becomes an empty array, so an empty list is returned.
      var applicationUsersList = cdmClient.ReadAllPharmacistUsersByTenant(
        new ReadAllPharmacistByTenantDataContract
        {
          Id = tenantId
        }) ?? new ApplicationUserDataContract[0];

      var availablePharmacists = applicationUsersList
        .Where(o => o.HealthProfessional.ProfessionalType.StandardProfessionalType !=
                    StandardProfessionalType.Unspecified).ToList();

      // This runs after the filter, so only the users kept in the list are counted as duplicates.
      SuffixWithLoginName(availablePharmacists);

      return availablePharmacists;
    }
  }
}
