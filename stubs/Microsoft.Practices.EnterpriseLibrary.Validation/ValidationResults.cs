// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation),
// written from the callers in this project: the list of failures one validation produced.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// The failures of a validation; valid when it holds none. Serializable as a plain object
    /// (its one field holds the list), so it can travel inside a fault detail.
    /// </summary>
    [Serializable]
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private readonly List<ValidationResult> validationResults = new List<ValidationResult>();

        public bool IsValid
        {
            get { return validationResults.Count == 0; }
        }

        public int Count
        {
            get { return validationResults.Count; }
        }

        public void AddResult(ValidationResult validationResult)
        {
            if (validationResult == null)
            {
                throw new ArgumentNullException("validationResult");
            }

            validationResults.Add(validationResult);
        }

        public void AddAllResults(IEnumerable<ValidationResult> sourceValidationResults)
        {
            if (sourceValidationResults == null)
            {
                throw new ArgumentNullException("sourceValidationResults");
            }

            // Copied first, so adding a results object to itself does not loop.
            validationResults.AddRange(new List<ValidationResult>(sourceValidationResults));
        }

        public IEnumerator<ValidationResult> GetEnumerator()
        {
            return validationResults.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
