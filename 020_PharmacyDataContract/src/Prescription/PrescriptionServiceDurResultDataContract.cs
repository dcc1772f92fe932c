using Infrastructure.DataContract;
using Pharmacy.DataContract.Prescription.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents a DUR result of a prescription service
    /// </summary>

    public class PrescriptionServiceDurResultDataContract : DataContractBase, System.ICloneable
    {
        /// <summary>
        ///     PrescriptionServiceId
        /// </summary>
        [DataMember]
        public long PrescriptionServiceId { get; set; }

        /// <summary>
        ///     DUR Result Type
        /// </summary>
        [DataMember]
        public DurResultType Type { get; set; }

        /// <summary>
        ///     Level
        /// </summary>
        [DataMember]
        public int Level { get; set; }

        /// <summary>
        ///     Text
        /// </summary>
        [DataMember]
        public string Text { get; set; }

        #region ICloneable Members

        /// <summary>
        ///     Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        ///     A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // PrescriptionServiceId is copied, so the clone keeps its prescription service.
            return new PrescriptionServiceDurResultDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PrescriptionServiceId = this.PrescriptionServiceId,
                Type = this.Type,
                Level = this.Level,
                Text = this.Text
            };
        }

        #endregion
    }
}
