/*
 * Gives each compliance-pack change type a sort rank, from None first to Removed last.
 */
using Pharmacy.DataContract.Prescription.Enum;
using System.Collections.Generic;

namespace Pharmacy.DataContract.CompliancePack.Enum
{
    public static class PatientCompliancePackChangeTypeExtensions
    {
        /// <summary>
        /// A public mutable static field shared by all callers; looking up a change type that has
        /// no entry throws KeyNotFoundException.
        /// </summary>
        public static Dictionary<PatientCompliancePackChangeType, int> PatientCompliancePackChangeTypeOrders = new Dictionary<PatientCompliancePackChangeType, int>
        {
            {PatientCompliancePackChangeType.None, 1},
            {PatientCompliancePackChangeType.Modified, 2},
            {PatientCompliancePackChangeType.Added, 3},
            {PatientCompliancePackChangeType.Removed, 4}
        };
    }
}
