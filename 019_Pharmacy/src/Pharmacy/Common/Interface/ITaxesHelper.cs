using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;
using System;

namespace Pharmacy.Common.Interface
{
    /// <summary>
    /// Looks up provincial tax rates and computes sales taxes on an amount. Rates vary by province
    /// and by taxable type, so both are needed for every calculation.
    /// </summary>
    public interface ITaxesHelper
    {
        /// <summary>
        /// Rates are read through this client, so it must be set before any rate lookup or tax
        /// calculation.
        /// </summary>
        IPharmacyCdmServiceSimpleClient CdmService { get; set; }
        /// <summary>
        /// Returns the taxable types that apply in the given province; types not listed are not
        /// expected to be taxed there.
        /// </summary>
        EnumTaxable[] GetTaxableAttribute(EnumCanadaProvince province);

        /// <summary>
        ///     Get the string representation of a specific taxable type
        /// </summary>
        string GetTaxableAbbreviation(EnumTaxable taxable);

        /// <summary>
        ///     Get the tax rates for a specific province
        /// </summary>
        TaxRatesDataContract GetProvinceTaxRates(EnumCanadaProvince province);

        /// <summary>
        ///     Get the tax rates for a specific province and a specific taxable type.
        /// </summary>
        TaxRatesDataContract GetApplicableTaxRates(EnumCanadaProvince province, EnumTaxable taxable, ConfigurationsDataContract taxRatesConfigurations = null);

        /// <summary>
        ///     Calculate the taxes of the specified amount.
        /// </summary>
        /// <param name="date">The date of validity of taxes</param>
        SalesTaxesDataContract CalcuteSalesTaxes(decimal taxableAmount, EnumCanadaProvince province, EnumTaxable taxable, DateTime? date = null, bool useRounding = true, ConfigurationsDataContract taxRatesConfigurations = null);
    }
}
