// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation),
// written from the callers in this project: one failed check with its message, key, tag and target.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// One validation failure. Key, message, tag and nested results travel in faults; the target
    /// and the validator stay on the side that produced them.
    /// </summary>
    [Serializable]
    public class ValidationResult
    {
        private readonly string key;
        private readonly string message;
        private readonly string tag;
        [NonSerialized]
        private readonly object target;
        [NonSerialized]
        private readonly Validator validator;
        private readonly ValidationResult[] nestedValidationResults;

        public ValidationResult(string message, object target, string key, string tag, Validator validator)
            : this(message, target, key, tag, validator, null)
        {
        }

        public ValidationResult(string message, object target, string key, string tag, Validator validator,
            IEnumerable<ValidationResult> nestedValidationResults)
        {
            this.message = message;
            this.target = target;
            this.key = key;
            this.tag = tag;
            this.validator = validator;
            this.nestedValidationResults = (nestedValidationResults ?? Enumerable.Empty<ValidationResult>()).ToArray();
        }

        /// <summary>The member the failure is about (a property name for property validators).</summary>
        public string Key
        {
            get { return key; }
        }

        public string Message
        {
            get { return message; }
        }

        public string Tag
        {
            get { return tag; }
        }

        public object Target
        {
            get { return target; }
        }

        public Validator Validator
        {
            get { return validator; }
        }

        public IEnumerable<ValidationResult> NestedValidationResults
        {
            get { return nestedValidationResults ?? new ValidationResult[0]; }
        }
    }
}
