using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Helpers.Interface
{
    /// <summary>
    /// Helper that get the image based on coverage
    /// </summary>
    public interface ICoverageImageHelper
    {
        /// <summary>
        /// Gets the coverage image, from a collection of product coverage.
        /// </summary>
        /// <param name="productCoverage">The product coverage.</param>
        /// <param name="patientThirdParties">The patient third parties.</param>
        /// <param name="productIsMaxAllowedPrice">If the product has the max allowed price.</param>
        /// <param name="province">The patient province.</param>
        /// <returns>The url of the image.</returns>
        string GetCoverageImageUri(List<Guid> productCoverage, List<Guid> patientThirdParties, bool productIsMaxAllowedPrice, EnumCanadaProvince province);

        /// <summary>
        /// Gets the coverage tool tip.
        /// </summary>
        /// <param name="productCoverage">The product coverage.</param>
        /// <param name="patientThirdParties">The patient third parties.</param>
        /// <returns>The string that should be in the tooltip.</returns>
        string GetCoverageToolTip(List<Guid> productCoverage, List<Guid> patientThirdParties);

        /// <summary>
        /// Add coverage information like image uri and tooltip to products items.
        /// </summary>
        /// <param name="results">The result list.</param>
        /// <param name="patientThirdParties">The patient third parties.</param>
        /// <param name="province">The province.</param>
        void AddCoverageImages(List<PackSearchResultDataContract> results, List<Guid> patientThirdParties, EnumCanadaProvince province);

        /// <summary>
        /// Gets the coverage image column.
        /// </summary>
        /// <param name="propertyNameBinding">The property name binding.</param>
        /// <returns>The column that should be used.</returns>
        DataGridTemplateColumn GetCoverageImageColumn(string propertyNameBinding);
    }
}
