using Pharmacy.DataContract.Compound;
using Pharmacy.DataContract.Compound.Enum;
using Pharmacy.DataContract.Compound.Response;
using System.Runtime.Serialization;
using Pharmacy.DataContract.CDS;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// IsCancel is true when the user cancelled the adjustment; Compositions then carries no result
    /// to apply.
    /// </summary>
    [DataContract]
    public class PreparationAdjustmentResponseDataContract
    {
        [DataMember]
        public bool IsCancel { get; set; }

        [DataMember]
        public PrescriptionCompoundCompositionsDataContract Compositions { get; set; }
    }
}
