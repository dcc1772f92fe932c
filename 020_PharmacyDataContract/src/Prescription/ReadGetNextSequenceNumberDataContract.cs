using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents part of parameters
    /// </summary>
	[DataContract]
    public class ReadGetNextSequenceNumberDataContract
    {
        /// <summary>
        ///     Gets or sets sequenceType
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.SequenceType SequenceType
        {
            // The sequence type to read the next number for.
            get;
            set;
        }

        /// <summary>
        ///     Gets or sets sequenceConfigType
        /// </summary>
        [DataMember]
        public Infrastructure.DataContract.Enum.SequenceConfigType SequenceConfigType
        {
            // The configuration type used for the sequence.
            get;
            set;
        }

    }
}
