/*
 * Pairs a products group identifier with its optional on-hand quantity; the class has no
 * DataContract attribute, so serializers that accept plain types take both public properties.
 */
using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary exception, needs to be adjusted on 1-Cloud R3.")]
    public class ProductsGroupOnHandQuantityDataContract
    {
        public Guid ProductsGroupUniqueId { get; set; }

        public decimal? OnHandQuantity { get; set; }
    }
}
