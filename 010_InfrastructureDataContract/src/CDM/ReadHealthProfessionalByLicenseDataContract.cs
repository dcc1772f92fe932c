using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Data contract for the ReadHealthProfessional query.
    /// </summary>
    [DataContract]
    public class ReadHealthProfessionalByLicenseDataContract
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [DataMember]
        public string ClaimLicense { get; set; }

        /// <summary>
        /// Gets or sets the type of the standard professional.
        /// </summary>
        /// <value>
        /// The type of the standard professional.
        /// </value>
        [DataMember]
        public StandardProfessionalType? StandardProfessionalType { get; set; }

        /// <summary>
        /// Gets or sets the type of the license.
        /// </summary>
        /// <value>
        /// The type of the license.
        /// </value>
        [DataMember]
        public LicenseType LicenseType { get; set; }

        /// <summary>
        /// Gets or sets the province.
        /// </summary>
        /// <value>
        /// The province.
        /// </value>
        [DataMember]
        public EnumCanadaProvince? Province { get; set; }
    }
}
