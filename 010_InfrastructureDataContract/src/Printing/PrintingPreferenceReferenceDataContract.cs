using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Printing
{
    /// <summary>
    /// A reference to a printing preference record: the patient whose preference uses it.
    /// </summary>
    [DataContract]
    public class PrintingPreferenceReferenceDataContract : DataContractBase
    {
        [DataMember]
        public string PatientFullName { get; set; }

        [DataMember]
        public DateTime? PatientBirth { get; set; }
    }
}
