using System;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.DataContract
{
    /// <summary>
    /// A validation result with its message translated in the caller's language.
    /// </summary>
    [Serializable]
    [DataContract]
    public class LocalizedValidationResult
    {
        [DataMember]
        public string LocalizedValidationMessage { get; set; }

        [DataMember]
        public ValidationResult ValidationResult { get; set; }
    }
}
