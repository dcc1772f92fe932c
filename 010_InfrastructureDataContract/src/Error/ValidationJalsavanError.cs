/*
 * Validation error payload carrying Enterprise Library ValidationResults together with a list of
 * localized validation results, both exposed as data members.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.DataContract.Error
{
    [Serializable]
    [DataContract]
    public class ValidationJalsavanError
    {
        [DataMember]
        public ValidationResults ValidationsErrors { get; set; }

        [DataMember]
        public List<LocalizedValidationResult> LocalizedValidationMessages { get; set; }
    }
}
