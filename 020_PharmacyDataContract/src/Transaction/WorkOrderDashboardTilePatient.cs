/*
 * Describes one patient listed on a work order dashboard tile. It adds a FullName extension that
 * formats the name the same way as the tile's ResponsibleFullName.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Formatter;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class WorkOrderDashboardTilePatientDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string FirstName { get; set; }
    }

    public static class WorkOrderDashboardTilePatientDataContractExtensions
    {
        public static string FullName(this WorkOrderDashboardTilePatientDataContract workOrderDashboardTilePatient)
        {
            if (workOrderDashboardTilePatient == null)
            {
                return null;
            }

            // Returns null for a null patient. Otherwise LastName and then FirstName go to
            // FullNameFormatter, which decides how null or empty parts are shown.
            return FullNameFormatter.GetFormattedLastNameCommaFirstName(workOrderDashboardTilePatient.LastName, workOrderDashboardTilePatient.FirstName);
        }
    }
}
