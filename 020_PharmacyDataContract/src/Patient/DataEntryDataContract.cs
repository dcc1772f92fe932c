using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// Contract data type representing base class for all info 
    /// </summary>
    [DataContract]
    public class DataEntryDataContract : DataContractBase
    {
        /// <summary>
        /// Creation date
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime Creation { get; set; }
 
        /// <summary>
        /// User who created record
        /// </summary>
        [DataMember]
        public UserIdentifierDataContract CreationUserIdentifier { get; set; }

        /// <summary>
        /// Last modification date
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime Modification { get; set; }

        /// <summary>
        /// User who last modified an information
        /// </summary>
        [DataMember]
        public UserIdentifierDataContract ModificationUserIdentifier { get; set; }

        /// <summary>
        /// Responsible health professional
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public Infrastructure.DataContract.CDM.HealthProfessionalDataContract Responsible { get; set; }

        /// <summary>
        /// Copied as plain text, with no validation.
        /// </summary>
        [DataMember]
        public string ServiceLocationAddress { get; set; }

        /// <summary>
        /// Optional. When set, it must be a UTC date like Creation and Modification.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? DataEnterDate { get; set; }
    }
}
