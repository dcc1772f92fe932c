using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Parameters for inventory min/max; note these two properties carry no DataMember, so they are
    /// not serialized.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary exception, needs to be adjusted on 1-Cloud R3.")]
    [DataContract]
    public class InventoryMinMaxParameterDataContract : DataContractBase
    {
        /// <summary>
        /// Either id may be null; the pack or the group is chosen by which one is set.
        /// </summary>
        public Guid? PackUniqueId { get; set; }

        public Guid? GroupUniqueId { get; set; }
    }
}
