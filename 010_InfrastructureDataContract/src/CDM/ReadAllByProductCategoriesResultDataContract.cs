using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Read all by product categories result
    /// </summary>
    [DataContract]
    public class ReadAllByProductCategoriesResultDataContract
    {
        /// <summary>
        /// Gets and sets the product unique id
        /// </summary>
        [DataMember]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Gets and sets the product name
        /// </summary>
        [DataMember]
        public StringDataContract ProductName { get; set; }

        /// <summary>
        /// Gets and sets the medication form
        /// </summary>
        [DataMember]
        public StringDataContract MedicationForm { get; set; }

        /// <summary>
        /// Gets and sets the product pack unique id
        /// </summary>
        [DataMember]
        public Guid ProductPackUniqueId { get; set; }

        /// <summary>
        /// Gets and sets the product identifier (DIN, NPN ...)
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        /// Gets and sets the internal priority
        /// </summary>
        public int InternalPriority { get; set; }
    }
}
