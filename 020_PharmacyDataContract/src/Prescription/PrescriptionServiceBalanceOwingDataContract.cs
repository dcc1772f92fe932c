using System;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// The balance owing of a prescription service: its deliveries (Items, ordered by
    /// DeliveryIndex) and whether the next balance owing is printed.
    /// </summary>
    [DataContract]
    public class PrescriptionServiceBalanceOwingDataContract : DataContractBase, ICloneable
    {
        #region Properties

        [DataMember]
        public PrescriptionServiceBalanceOwingItemDataContract[] Items { get; set; }

        /// <summary>
        /// Set when the issued quantity of the items changed, e.g. after AutoComplete added one.
        /// </summary>
        [DataMember]
        public bool TotalQtyIssuedHasChanged { get; set; }

        [DataMember]
        public bool NextBalanceOwingPrinting { get; set; }

        #endregion

        #region ICloneable members

        /// <summary>
        /// Copies the values; each item is copied through its own Clone, a null list stays null.
        /// </summary>
        public object Clone()
        {
            var clone = (PrescriptionServiceBalanceOwingDataContract)MemberwiseClone();
            clone.Items = Items?.Select(i => (PrescriptionServiceBalanceOwingItemDataContract)i.Clone()).ToArray();
            return clone;
        }

        #endregion
    }
}
