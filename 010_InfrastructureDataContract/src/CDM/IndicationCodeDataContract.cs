using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Indication code with its own unique id, separate from the inherited base members. Code and
    /// Description carry no validation.
    /// </summary>
    [DataContract]
    public class IndicationCodeDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the ILL code unique id.
        /// </summary>
        /// <value>
        /// The ILL code unique id.
        /// </value>
        [DataMember]
        public Guid IndicationCodeUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the ILL code.
        /// </summary>
        /// <value>
        /// The ILL code.
        /// </value>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets the ILL description.
        /// </summary>
        /// <value>
        /// The ILL description.
        /// </value>
        [DataMember]
        public string Description { get; set; }
    }
}
