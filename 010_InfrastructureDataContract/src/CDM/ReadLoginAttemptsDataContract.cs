using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Read login attempts request
    /// </summary>
    [DataContract]
    public class ReadLoginAttemptsDataContract
    {
        /// <summary>
        /// Gets or sets start date
        /// </summary>
        [DataMember]
        public DateTime StartDate
        {
            // Range bounds. Nothing in this contract checks that StartDate comes before EndDate.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets end date
        /// </summary>
        [DataMember]
        public DateTime EndDate
        {
            get;
            set;
        }
    }
}
