/*
 * Reply to a preparation adjustment, made of a cancel flag and the compound compositions that
 * result from the adjustment.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PreparationAdjustmentResponseDataContract
    {
        [DataMember]
        public bool IsCancel { get; set; }

        [DataMember]
        public PrescriptionCompoundCompositionsDataContract Compositions { get; set; }
    }
}
