using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// Data that failed its validation rules; each broken rule is one validation error.
    /// </summary>
    public class ValidationJalsavanException : System.Exception
    {
        private readonly ValidationResults _validationErrors = new ValidationResults();

        public ValidationJalsavanException()
        {
        }

        public ValidationJalsavanException(string message) : this(message, null, null)
        {
        }

        public ValidationJalsavanException(string message, string tag, System.Exception innerException) : base(message, innerException)
        {
            _validationErrors.AddResult(new ValidationResult(message, null, null, tag, null));
        }

        public ValidationResults ValidationErrors
        {
            get { return _validationErrors; }
        }

        public void AddValidationError(IEnumerable<ValidationResult> validationResults)
        {
            if (validationResults != null)
            {
                _validationErrors.AddAllResults(validationResults);
            }
        }

        public override string Message
        {
            get { return _validationErrors.Any() ? string.Join(System.Environment.NewLine, _validationErrors.Select(r => r.Message)) : base.Message; }
        }
    }
}
