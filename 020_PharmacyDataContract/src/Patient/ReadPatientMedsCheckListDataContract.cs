/*
 * Filter for reading a meds check list as of one date, which has to pass the UTC date validator,
 * with flags choosing which patients to include and an optional single patient id.
 */
using Infrastructure.DataContract.Validator;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ReadPatientMedsCheckListDataContract
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime Date { get; set; }

        [DataMember]
        public bool IncludeNoMedsCheckLastYear { get; set; }

        [DataMember]
        public bool IncludePatientLtc { get; set; }

        [DataMember]
        public bool IncludePatientWithDiabetes { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }
    }
}
