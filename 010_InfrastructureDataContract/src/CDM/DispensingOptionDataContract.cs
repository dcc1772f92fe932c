using Infrastructure.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// DispensingOptionDataContract Class
    /// </summary>
    [DataContract]
    public class DispensingOptionDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        [DataMember]
        public Infrastructure.DataContract.Enum.DispensingOptionType Type { get; set; }

        /// <summary>
        /// Gets or sets the sub type.
        /// </summary>
        /// <value>
        /// The sub type.
        /// </value>
        [DataMember]
        public Infrastructure.DataContract.Enum.DispensingOptionSubType SubType { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [DataMember]
        public StringDataContract Name { get; set; }

        /// <summary>
        /// Gets or sets the standard dispensing option.
        /// </summary>
        /// <value>
        /// The standard dispensing option.
        /// </value>
        [DataMember]
        public Infrastructure.DataContract.Enum.StandardDispensingOption StandardDispensingOption { get; set; }

        /// <summary>
        /// Gets or sets the supported printing format.
        /// </summary>
        /// <value>
        /// The supported printing format.
        /// </value>
        [DataMember]
        public Infrastructure.DataContract.Enum.CompliancePackPrintingFormat? SupportedPrintingFormat { get; set; }
    }
}
