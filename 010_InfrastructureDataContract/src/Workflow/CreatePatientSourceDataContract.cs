using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Enums;

namespace Infrastructure.DataContract.Workflow
{
    /// <summary>
    /// What a patient creation starts from: the kind of source, its unique id and the patient link, if any.
    /// </summary>
    [DataContract]
    public class CreatePatientSourceDataContract
    {
        [DataMember]
        public CreatePatientSourceType SourceType { get; set; }

        [DataMember]
        public Guid SourceUniqueId { get; set; }

        [DataMember]
        public Guid? PatientLinkGuid { get; set; }
    }
}
