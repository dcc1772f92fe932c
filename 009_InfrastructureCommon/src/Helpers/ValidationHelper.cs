/*
 * Turns Enterprise Library validation results into localized text. Each result's Message is used
 * as a resource key and looked up through a resource manager. A generic undetermined message
 * replaces any missing or empty lookup. One overload handles a single result in the current
 * thread's UI culture; the other pairs each result with its message for a given culture.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using System.Globalization;
using System.Threading;

namespace Infrastructure.Common.Helpers
{
    public class ValidationHelper : IValidationHelper
    {
        private IResourceManagerHelper _resourceManager;
        public IResourceManagerHelper ResourceManager
        {
            // Created lazily on first read unless another implementation was assigned; assigning
            // null makes the next read create a default again.
            get { return _resourceManager ?? (_resourceManager = new ResourceManagerHelper()); }
            set { _resourceManager = value; }
        }

        public string GetLocalizedValidationMessages(ValidationResult validationResult)
        {
            return GetLocalizedValidationMessage(System.Threading.Thread.CurrentThread.CurrentUICulture, validationResult);
        }

        public List<LocalizedValidationResult> GetLocalizedValidationMessages(IEnumerable<ValidationResult> validationResults, CultureInfo cultureInfo)
        {
            // Output order follows the input, and ToList runs every lookup immediately rather than
            // on enumeration.
            return validationResults.Select(validationResult => new
            {
                validationResult,
                message = GetLocalizedValidationMessage(cultureInfo, validationResult)
            }).Select(a => new LocalizedValidationResult
            {
                LocalizedValidationMessage = a.message,
                ValidationResult = a.validationResult
            }).ToList();
        }

        private string GetLocalizedValidationMessage(CultureInfo cultureInfo, ValidationResult validationResult)
        {
            string message = null;

            // The getter never returns null, so in practice only an empty Message skips the
            // lookup.
            if (!string.IsNullOrEmpty(validationResult.Message) && ResourceManager != null)
            {
                message = ResourceManager.GetLocalizedMessage(cultureInfo, true, true, validationResult.Message);
            }

            // Both an empty Message and a lookup that yields nothing end with the same fallback
            // text.
            if (string.IsNullOrEmpty(message))
            {
                message = ValidationMessages.Undetermined;
            }
            return message;
        }
    }
}
