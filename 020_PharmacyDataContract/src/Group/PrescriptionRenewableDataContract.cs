namespace Pharmacy.DataContract.Group
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract;

    /// <summary>
    /// Data contract for prescription renewable modal.
    /// </summary>
    [DataContract]
    public class PrescriptionRenewableDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the prescription service unique id.
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Rx number.
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Gets or sets if the Rx is renewable.
        /// </summary>
        [DataMember]
        public bool IsRxRenewable { get; set; }

        /// <inheritdoc />
        public object Clone()
        {
            // All three members are value types, so this member-wise copy leaves the clone
            // independent of the source. The Id and UniqueId inherited from DataContractBase are
            // not copied and keep their defaults.
            return new PrescriptionRenewableDataContract
            {
                PrescriptionServiceUniqueId = this.PrescriptionServiceUniqueId,
                RxNumber = this.RxNumber,
                IsRxRenewable = this.IsRxRenewable,
            };
        }
    }
}
