/*
 * Computes Canadian sales tax rates and amounts for a province from the rates held in
 * HardcodedCollections. GetApplicableTaxRates picks the federal, provincial and harmonized rates
 * for the flags requested. For Quebec it first loads configured rates when none are loaded yet,
 * either from configurations passed in or by reading them through CdmService. CalcuteSalesTaxes
 * gets those rates, applies each flagged rate to the same base amount, and sums the taxes and the
 * taxed total. CdmService must be set beforehand for that service read to happen.
 */
using System;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common.Interface;
using Infrastructure.Proxy;

namespace Pharmacy.Common.Helper;

/// <summary>
/// Helper for service that related to taxes.
/// </summary>
public class TaxesHelper : ITaxesHelper
{
    /// <summary>
    /// A CDM service proxy.
    /// </summary>
    public IPharmacyCdmServiceSimpleClient CdmService { get; set; }

    /// <summary>
    /// Returns the taxable attribute.
    /// </summary>
    public EnumTaxable[] GetTaxableAttribute(EnumCanadaProvince province) => HardcodedCollections.GetApplicableTaxes(province);

    /// <summary>
    /// Returns the taxable attribute abbreviation.
    /// </summary>
    public string GetTaxableAbbreviation(EnumTaxable taxable) => taxable.GetTaxableAbbreviation();

    /// <summary>
    /// Returns province tax rates .
    /// </summary>
    public TaxRatesDataContract GetProvinceTaxRates(EnumCanadaProvince province)
    {
        // All three flags are requested, so each rate the province has is returned, and any absent
        // rate comes back as 0.
        return GetApplicableTaxRates(province, EnumTaxable.Federal | EnumTaxable.Provincial | EnumTaxable.Harmonized);
    }

    /// <summary>
    /// Gets the applicable tax rates.
    /// </summary>
    public TaxRatesDataContract GetApplicableTaxRates(EnumCanadaProvince province, EnumTaxable taxable, ConfigurationsDataContract TaxRatesConfigurations = null)
    {
        // Loading happens only for Quebec and only while IsTaxRatesConfigurationLoaded is false;
        // other provinces use HardcodedCollections as it stands.
        if (!HardcodedCollections.IsTaxRatesConfigurationLoaded && province.IsQuebec())
        {
            // Configurations passed in take priority over CdmService. If neither is available,
            // nothing loads and the lookups below use whatever HardcodedCollections already holds.
            if (TaxRatesConfigurations != null)
            {
                HardcodedCollections.LoadTaxRateConfigurations(TaxRatesConfigurations, province);
            }
            else if (CdmService != null)
            {
                // The provincial and federal tax rate configurations are read in one request.
                HardcodedCollections.LoadTaxRateConfigurations(
                    CdmService.ReadConfigurations(new ReadConfigurationsDataContract(new[]
                    {
                        new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.ProvincialTaxRate },
                        new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.FederalTaxRate }
                    })),
                    province);
            }
        }

        // Each rate is looked up only when its flag is set, taking the first entry with that
        // attribute.
        var federalConfiguration = taxable.HasFlag(EnumTaxable.Federal)
            ? HardcodedCollections.GetTaxRates(province).FirstOrDefault(t => t.TaxableAttribute == EnumTaxable.Federal)
            : null;

        var provincialConfiguration = taxable.HasFlag(EnumTaxable.Provincial)
            ? HardcodedCollections.GetTaxRates(province).FirstOrDefault(t => t.TaxableAttribute == EnumTaxable.Provincial)
            : null;

        var harmonizedConfiguration = taxable.HasFlag(EnumTaxable.Harmonized)
            ? HardcodedCollections.GetTaxRates(province).FirstOrDefault(t => t.TaxableAttribute == EnumTaxable.Harmonized)
            : null;

        // Missing rates default to 0, and each call gets a new Guid.
        return new TaxRatesDataContract
        {
            UniqueId = Guid.NewGuid(),
            FederalRate = federalConfiguration?.Rate ?? 0,
            ProvincialRate = provincialConfiguration?.Rate ?? 0,
            HarmonizedRate = harmonizedConfiguration?.Rate ?? 0
        };
    }

    /// <summary>
    /// Calculates sales taxes for a billing amount with tax flags.
    /// </summary>
    /// <param name="taxableAmount">Taxable amount.</param>
    /// <param name="province">Province.</param>
    /// <param name="taxable">Taxable applied.</param>
    /// <param name="date">Applicable date.</param>
    /// <param name="useRounding">Try to use rounding.</param>
    /// <param name="taxRatesConfigurations">Tax rates configurations.</param>
    /// <returns><see cref="SalesTaxesDataContract"/>.</returns>
    public SalesTaxesDataContract CalcuteSalesTaxes(decimal taxableAmount, EnumCanadaProvince province, EnumTaxable taxable, DateTime? date = null, bool useRounding = true, ConfigurationsDataContract taxRatesConfigurations = null)
    {
        var amount = taxableAmount;
        var federalTaxAmount = 0.00m;
        var provincialTaxAmount = 0.00m;
        var harmonizedTaxAmount = 0.00m;
        var totalTaxAmount = 0.00m;

        // Rates for unset flags come back as 0 and are never used, since each tax below is applied
        // only under its own flag.
        var taxRates = GetApplicableTaxRates(province, taxable, taxRatesConfigurations);

        if (taxRates != null)
        {
            if (taxable.HasFlag(EnumTaxable.Federal))
            {
                // The amount is rounded twice: first to 3 places with the default to-even
                // rounding, then to 2 places away from zero. For example, 0.098 at rate 5 gives
                // 0.0049, which becomes 0.005 and then 0.01, where a single round to 2 places
                // would give 0.00.
                federalTaxAmount = useRounding
                    ? decimal.Round(decimal.Round(taxableAmount * taxRates.FederalRate / 100, 3), 2, MidpointRounding.AwayFromZero)
                    : taxableAmount * taxRates.FederalRate / 100;
                // Each tax is computed on taxableAmount, not on the running amount, so taxes never
                // compound on one another.
                amount += federalTaxAmount;
                totalTaxAmount += federalTaxAmount;
            }

            if (taxable.HasFlag(EnumTaxable.Provincial))
            {
                provincialTaxAmount = useRounding
                    ? decimal.Round(decimal.Round(taxableAmount * taxRates.ProvincialRate / 100, 3), 2, MidpointRounding.AwayFromZero)
                    : taxableAmount * taxRates.ProvincialRate / 100;
                // For example, 100 with federal rate 5 and provincial rate 9.975 gives 5.00 and
                // 9.975, which rounds to 9.98, so the total amount is 114.98.
                amount += provincialTaxAmount;
                totalTaxAmount += provincialTaxAmount;
            }

            if (taxable.HasFlag(EnumTaxable.Harmonized))
            {
                harmonizedTaxAmount = useRounding
                    ? decimal.Round(decimal.Round(taxableAmount * taxRates.HarmonizedRate / 100, 3), 2, MidpointRounding.AwayFromZero)
                    : taxableAmount * taxRates.HarmonizedRate / 100;
                amount += harmonizedTaxAmount;
                totalTaxAmount += harmonizedTaxAmount;
            }
        }

        // TotalAmount is the base plus all taxes, while TotalTax holds the taxes alone. With
        // useRounding false, every amount keeps full decimal precision.
        return new SalesTaxesDataContract
        {
            UniqueId = Guid.NewGuid(),
            FederalAmount = federalTaxAmount,
            ProvincialAmount = provincialTaxAmount,
            HarmonizedAmount = harmonizedTaxAmount,
            TotalAmount = amount,
            TotalTax = totalTaxAmount
        };
    }
}
