using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Catalog import result data for web api
    /// </summary>
    [DataContract]
    public class CatalogImportResultSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CatalogImportResultSummary"/>.
        /// </summary>
        public CatalogImportResultSummary()
        {
            // A supplier is assumed known until the import finds otherwise, so a summary nobody
            // touches reports a known supplier. The counters start at zero and are increased as
            // products are processed.
            KnownSupplier = true;
            SuccessCount = 0;
            UnknownProductCount = 0;
            ProductWithoutSku = 0;
            ProductWithoutUpc = 0;
            ProductWithoutPrice = 0;
            // Starts as an empty list so importers can append messages without a null check, and
            // an import with no errors sends an empty list rather than null. Time is left at
            // TimeSpan.Zero until the import sets it.
            ErrorMessages = new List<string>();
        }

        /// <summary>
        /// Gets a value indicating whether a supplier is known
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public bool KnownSupplier { get; set; }

        /// <summary>
        /// Gets an amount of successfully added/changed products
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public int SuccessCount { get; set; }

        /// <summary>
        /// Gets an amount of unknown products (custom products)
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public int UnknownProductCount { get; set; }

        /// <summary>
        /// Gets an amount of products without SKU
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public int ProductWithoutSku { get; set; }

        /// <summary>
        /// Gets an amount of products without UPC
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public int ProductWithoutUpc { get; set; }

        /// <summary>
        /// Gets an amount of products without price
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public int ProductWithoutPrice { get; set; }

        /// <summary>
        /// Gets a collection of error message that can occur during import
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public List<string> ErrorMessages { get; set; }

        /// <summary>
        /// Gets a time for import operation
        /// </summary>
        [WebApi]
        [DataMember]
        [Display]
        public TimeSpan Time { get; set; }
    }
}
