/*
 * Describes a dashboard tile for a patient update, naming the patient and the user account
 * involved and when the entry was created, and adds a helper that formats the patient's name.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class UpdatePatientDashboardTileDataContract 
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public Guid UserAccountGuid { get; set; }

        [DataMember]
        public string UserAccountLastName { get; set; }

        [DataMember]
        public string UserAccountFirstName { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }
    }

    public static class UpdatePatientDashboardTileDataContractExtensions
    {
        public static string PatientFullName(this UpdatePatientDashboardTileDataContract updatePatientDashboardTile)
        {
            // A null tile gives a null name instead of an exception, so callers can bind it
            // directly.
            if (updatePatientDashboardTile == null) return null;

            return FullNameFormatter.GetFormattedLastNameCommaFirstName(updatePatientDashboardTile.PatientLastName, updatePatientDashboardTile.PatientFirstName);
        }
    }
}
