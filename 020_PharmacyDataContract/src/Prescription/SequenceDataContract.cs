using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Used to send sequence number with Corresponding prescription
    /// </summary>
    [DataContract]
    public class SequenceDataContract : IDataContract
    {
        /// <summary>
        /// Unique Identifier of the contract.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Indicates the sequence type
        /// </summary>
        [DataMember]
        public SequenceType SequenceType { get; set; }

        /// <summary>
        /// Indicates the max char can print of an prescription.
        /// </summary>
        [DataMember]
        public short MaxChar { get; set; }        
    }
}
