using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Parameters for inventory min/max; both properties are serialized as data members.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary exception, needs to be adjusted on 1-Cloud R3.")]
    [DataContract]
    public class InventoryMinMaxParameterDataContract : DataContractBase
    {
        /// <summary>
        /// Either id may be null; the pack or the group is chosen by which one is set.
        /// </summary>
        [DataMember]
        public Guid? PackUniqueId { get; set; }

        [DataMember]
        public Guid? GroupUniqueId { get; set; }
    }
}
