using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// This data contract is used to read an administration route code.
    /// </summary>
    [DataContract]
    public class ReadAdministrationRouteCodeDataContract
    {
        /// <summary>
        /// This property stores the unique identifier of the administration route code to read.
        /// </summary>
        [DataMember]
        public Guid AdministrationRouteCodeUniqueId { get; set; }

        /// <summary>
        /// This property stores the province of the administration route code.
        /// </summary>
        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// This property stores the unique identifier of the third party.
        /// </summary>
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }
    }
}
