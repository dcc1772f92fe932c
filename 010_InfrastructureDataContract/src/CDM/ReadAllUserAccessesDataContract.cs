/*
 * Request for reading all user accesses; its single nullable RoleAccessCyvivex member lets a
 * caller either apply no filter or restrict the read to one value.
 */
using Infrastructure.DataContract.Enum;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Grouped in the same file for simplicity.")]
    [DataContract]
    public class ReadAllUserAccessesDataContract
    {
        /// <summary>
        /// Null means no RoleAccessCyvivex filter.
        /// </summary>
        [DataMember]
        public RoleAccessCyvivex? RoleAccessCyvivex { get; set; }
    }
}
