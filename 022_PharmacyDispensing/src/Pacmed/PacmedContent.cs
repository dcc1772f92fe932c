using System;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Dispensing.Pacmed
{
    /// <summary>
    /// Representation of an output content when Pacmed communication is enabled
    /// </summary>
    public class PacmedContent
    {
        /// <summary>
        /// Patient Id.
        /// </summary>
        public Guid PatientId { get; set; }

        /// <summary>
        /// Medication quantity.
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// Administration date.
        /// </summary>
        public DateTime AdministrationDate { get; set; }

        /// <summary>
        /// RxNumber.
        /// </summary>
        public long RxNumber { get; set; }

        /// <summary>
        /// The unique id of the output representation.
        /// </summary>
        public Guid OutputUniqueId { get; set; }

        /// <summary>
        /// Represents the compliance pack file type.
        /// </summary>
        public CompliancePackFileType CompliancePackFileType { get; set; }
    }
}
