/*
 * Carries one line's values as plain settable properties. A new instance holds null strings,
 * Guid.Empty ids, zero numbers, DateTime.MinValue and the enum's zero value.
 */
using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.SynMed
{
    public class SynMedLineContent
    {
        public string UUID { get; set; }

        public Guid PatientId { get; set; }

        public decimal Quantity { get; set; }

        public string RobotIndex { get; set; }

        public DateTime AdministrationDate { get; set; }

        public long RxNumber { get; set; }

        public Guid OutputUniqueId { get; set; }

        public CompliancePackFileType CompliancePackFileType { get; set; }
    }
}
