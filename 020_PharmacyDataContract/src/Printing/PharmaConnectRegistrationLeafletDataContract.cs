using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Print data contract used in leaflet.cs to pass values
    /// </summary>
    [DataContract]
    public class PharmaConnectRegistrationLeafletDataContract
    {
        /// <summary>
        /// Gets or sets the value for Registration Code
        /// </summary>
        /// <value>
        /// The registration code.
        /// </value>
        [DataMember]
        public string RegistrationCode { get; set; }

        /// <summary>
        /// Gets or sets the value for Registration Expirt date
        /// </summary>
        /// <value>
        /// The expiry date.
        /// </value>
        [DataMember]
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the value for check if Registration is dependent
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is dependent registration; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool IsDependentRegistration { get; set; }

        /// <summary>
        /// Gets or sets the value for dependent Name
        /// </summary>
        /// <value>
        /// The name of the dependent.
        /// </value>
        [DataMember]
        public string DependentName { get; set; }

        /// <summary>
        /// Gets or sets the value for PatientName With DependentName
        /// </summary>
        /// <value>
        /// The name of the patient with dependent.
        /// </value>
        [DataMember]
        public string PatientNameWithDependentName { get; set; }

        /// <summary>
        /// Gets or sets the value for Dependent Person Type
        /// </summary>
        /// <value>
        /// The type of the dependent person.
        /// </value>
        [DataMember]
        public PersonType? DependentPersonType { get; set; }

        /// <summary>
        /// When this is null, the leaflet uses no override and falls back to a language chosen
        /// elsewhere.
        /// </summary>
        [DataMember]
        public EnumLanguage? LanguageOverride { get; set; }
    }
}
