using Infrastructure.DataContract.Attributes;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    /// <summary>
    /// Represents information about the state and the current Date ou  Event to a specific moment (add it on the service to the creation of objects) 
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "Status")]
    public class Status : ICloneable
    {
        /// <summary>
        /// Represents information about the state of an object 
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "State")]
        public TypeState State { get; set; }

        /// <summary>
        /// Represents the previous data representing the last time the date or events was changed. 
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "Date")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Both members are value types, so this member-wise copy is fully independent of the
        /// source.
        /// </summary>
        public object Clone()
        {
            return new Status
            {
                State = State,
                Date = Date
            };
        }
    }
}
