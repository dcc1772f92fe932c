using System.Collections.Generic;
using System.Globalization;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Interfaces
{
    /// <summary>
    /// Provides helper methods for working with validation.
    /// </summary>
    public interface IValidationHelper
    {
        /// <summary>
        /// Gets the localized validation messages from the specified <paramref name="validationResult"/>.
        /// </summary>
        /// <param name="validationResult">The validation result.</param>
        /// <returns>A localized message.</returns>
        string GetLocalizedValidationMessages(ValidationResult validationResult);

        /// <summary>
        /// Gets the localized validation results from the list of <see cref="ValidationResult"/>.
        /// </summary>
        /// <param name="validationResults">The validation results.</param>
        /// <param name="cultureInfo">The culture information.</param>
        /// <returns>A list of localized validation results.</returns>
        List<LocalizedValidationResult> GetLocalizedValidationMessages(IEnumerable<ValidationResult> validationResults, CultureInfo cultureInfo);

        /// <summary>
        /// Gets or sets the resource manager helper.
        /// </summary>
        IResourceManagerHelper ResourceManager { get; set; }
    }
}
