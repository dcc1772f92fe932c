using System.Runtime.Serialization;
using Infrastructure.Common.ExternalSystem.MessageBuilders;
using Infrastructure.Common.ExternalSystem.MessageBuilders.Cpha;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// A problem found while a claim message was validated; the kind of problem is given by
    /// ValidationType.
    /// </summary>
    [DataContract]
    [KnownType(typeof(CphaValidationMessage))]
    public class ClaimValidationMessage
    {
        [DataMember]
        public ValidationType ValidationType { get; set; }
    }

    /// <summary>
    /// A CPhA field of the claim that failed validation, with the field and its maximum length.
    /// </summary>
    [DataContract]
    public class CphaValidationMessage : ClaimValidationMessage
    {
        [DataMember]
        public CphaError CphaError { get; set; }

        [DataMember]
        public CphaFieldResult CphaFieldResult { get; set; }

        [DataMember]
        public int MaxLength { get; set; }
    }

    /// <summary>
    /// Name and value of the CPhA field a validation message is about.
    /// </summary>
    [DataContract]
    public class CphaFieldResult
    {
        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public string Field { get; set; }
    }
}
