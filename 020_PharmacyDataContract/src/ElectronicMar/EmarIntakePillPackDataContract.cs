/*
 * Extends the base intake with pill-pack details: prescription number, pack serial, X and Y
 * position, robot index and administration date. It also inherits Administration and Quantity,
 * which serialize with it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ElectronicMar
{
    /// <summary>
    /// Neither this class nor its base overrides Equals. The Intakes HashSet in
    /// EmarPillPackDataContract therefore compares these by reference and keeps separate instances
    /// even when their values are equal.
    /// </summary>
    [DataContract]
    public class EmarIntakePillPackDataContract : EmarIntakeDataContract
    {
        [DataMember]
        [Required]
        public long PrescriptionNumber { get; set; }
        [DataMember]
        public DateTime AdministrationDate { get; set; }
        [DataMember]
        [Required]
        public string Serial { get; set; }
        [DataMember]
        public int X { get; set; }
        [DataMember]
        public int Y { get; set; }
        [DataMember]
        public string RobotIndex { get; set; }
    }
}
