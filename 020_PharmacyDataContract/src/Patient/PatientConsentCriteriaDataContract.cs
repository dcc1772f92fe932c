using Infrastructure.Common;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    /// <summary>
    /// One criterion of a patient consent. Type and Value are stored raw, as a long and a string,
    /// to fit any kind of criterion.
    /// </summary>
    [DataContract]
    public class PatientConsentCriteriaDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Patient Consent this criteria belong to
        /// </summary>
        [DataMember]
        public DataContractBase PatientConsent { get; set; }

        /// <summary>
        /// List of EnumPatientAccessDataInformation
        /// </summary>
        [DataMember]
        public long Type { get; set; }

        /// <summary>
        /// Can be a Guid or a bool. Value will need to be cast using EnumHelper.ToEnum to retrieve base type
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Detail description of the criteria as displayed to the user
        /// </summary>
        [DataMember]
        public string Explanation { get; set; }

        /// <summary>
        /// Scalars and strings are copied directly. The parent consent is converted to a fresh base
        /// contract rather than shared, so it may lose any derived-type data, and a null parent
        /// stays null.
        /// </summary>
        public object Clone()
        {
            return new PatientConsentCriteriaDataContract()
            {
                Id = this.Id,
                UniqueId = this.UniqueId,
                PatientConsent = this.PatientConsent == null ? null : this.PatientConsent.ToDataContractBase(),
                Type = this.Type,
                Value = this.Value,
                Explanation = this.Explanation
            };
        }
    }
}
