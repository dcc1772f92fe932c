/*
 * A flat serialized line for an electronic medication administration record. It carries the
 * patient id, quantity, administration date, prescription number, output id, robot index and
 * compliance pack file type, with no validation attributes, so any member may hold its default
 * value.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ElectronicMar
{
    [DataContract]
    public class EmarLineContentDataContract
    {
        [DataMember]
        public Guid PatientId { get; set; }
        [DataMember]
        public decimal Quantity { get; set; }
        [DataMember]
        public DateTime AdministrationDate { get; set; }
        [DataMember]
        public long RxNumber { get; set; }
        [DataMember]
        public Guid OutputUniqueId { get; set; }
        [DataMember]
        public string RobotIndex { get; set; }
        [DataMember]
        public CompliancePackFileType CompliancePackFileType { get; set; }
    }
}
