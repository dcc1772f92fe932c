using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionLinkedRxDataContract : PrescriptionLinkedBaseDataContract, System.ICloneable
    {
        /// <summary>
        /// Every new instance, clones included, starts as an Rx-to-Rx link.
        /// </summary>
        public PrescriptionLinkedRxDataContract()
        {
            LinkType = PrescriptionLinkedType.RxToRx;
        }

        #region ICloneable Members

        /// <summary>
        ///     Clone the current Prescription Linked Rx information to the target destination
        /// </summary>
        /// <remarks>
        ///     The destination's kind of Prescription Linked Rx information is
        ///     <see cref="PrescriptionLinkedRxDataContract" />
        /// </remarks>
        /// <param name="prescriptionLinkedRx">
        ///     A <see cref="PrescriptionLinkedRxDataContract" /> which is the destination of the clone action
        /// </param>
        /// 
        public void CloneTo(PrescriptionLinkedRxDataContract prescriptionLinkedRx)
        {
            // This type adds no fields, so the base copy is the whole clone.
            base.CloneTo(prescriptionLinkedRx);
        }

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        /// 
        public object Clone()
        {
            // The constructor sets the link type before the base copy runs, and the copy then
            // overwrites it with the source's fields.
            var prescriptionLinkedRxDataContract = new PrescriptionLinkedRxDataContract();
            CloneTo(prescriptionLinkedRxDataContract);
            return prescriptionLinkedRxDataContract;
        }

        #endregion
    }
}
