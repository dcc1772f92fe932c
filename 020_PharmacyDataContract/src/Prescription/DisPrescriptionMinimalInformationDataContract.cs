/*
 * Serializable record of a prescription's DIS details (a number, an undo value, a flag, a registry
 * source and an attribute) that can copy itself through ICloneable.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DisPrescriptionMinimalInformationDataContract : IDataContract, ICloneable
    {
        [DataMember]
        public string RxDisNumber { get; set; }

        [DataMember]
        public string DisUndoRx { get; set; }
        
        [DataMember]
        public bool IsDis { get; set; }

        [DataMember]
        public string DisRegistrySource { get; set; }

        [DataMember]
        public PrescriptionAttribute Attribute { get; set; }

        /// <summary>
        /// Clone copies each member one by one; the strings are immutable, so sharing them is
        /// harmless, and Attribute is assigned as it stands.
        /// </summary>
        public object Clone() {
            return new DisPrescriptionMinimalInformationDataContract {
                RxDisNumber = RxDisNumber,
                DisUndoRx = DisUndoRx,
                IsDis = IsDis,
                DisRegistrySource = DisRegistrySource,
                Attribute = Attribute
            };
        }
    }
}
