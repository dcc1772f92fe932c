using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Prescription
{
    /// <summary>
    /// A prescription number (official or DIS) matching the text typed in the number search.
    /// UniqueId is the prescription service found.
    /// </summary>
    [DataContract]
    public class PrescriptionNumberDataContract : DataContractBase, IComparable<PrescriptionNumberDataContract>
    {
        #region Properties

        /// <summary>
        /// The transferred prescription service, or Guid.Empty when the prescription is not a transfer.
        /// </summary>
        [DataMember]
        public Guid TransferredUniqueId { get; set; }

        /// <summary>
        /// The number as shown (padded).
        /// </summary>
        [DataMember]
        public string Number { get; set; }

        /// <summary>
        /// How far from the end of the number the typed text was found; the smaller, the better
        /// the match.
        /// </summary>
        [DataMember]
        public int Distance { get; set; }

        #endregion

        #region IComparable

        /// <summary>
        /// Best matches first: by distance, then by number.
        /// </summary>
        public int CompareTo(PrescriptionNumberDataContract other)
        {
            if (other == null)
            {
                return 1;
            }

            var result = Distance.CompareTo(other.Distance);
            return result != 0 ? result : string.CompareOrdinal(Number, other.Number);
        }

        #endregion
    }
}
