/*
 * Describes one compliance pack by its required serial and groups its intakes in a HashSet.
 * StartDate and CompliancePackType are nullable, so they can be absent, while
 * CompliancePackFileType always holds some value.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ElectronicMar
{
    [DataContract]
    public class EmarPillPackDataContract
    {
        [DataMember]
        [Required]
        public string Serial { get; set; }
        [DataMember]
        public int TemplatePrinted { get; set; }
        [DataMember]
        public DateTime? StartDate { get; set; }
        /// <summary>
        /// Uniqueness follows the element type's default reference equality, so adding an
        /// equal-valued but distinct intake still grows the set.
        /// </summary>
        [DataMember]
        public HashSet<EmarIntakePillPackDataContract> Intakes { get; set; }
        [DataMember]
        public Guid OutputUniqueId { get; set; }
        [DataMember]
        public CompliancePackFileType CompliancePackFileType { get; set; }
        [DataMember]
        public CompliancePackType? CompliancePackType { get; set; }
    }
}
