using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Printing.Enum;

namespace Pharmacy.DataContract.Printing.Data;

/// <summary>
/// PrintableEstablishmentDataContract class
/// </summary>
public class PrintableEstablishmentDataContract : PrintableDataContract
{
    /// <summary>
    /// Gets the Establishment DataContract.
    /// </summary>
    public EstablishmentDataContract EstablishmentDataContract { get; private set; }

    /// <summary>
    /// Gets or sets a value that indicates whether to show the Establisment Fax Number.
    /// </summary>
    public bool IsEstablishmentFaxNumberVisible { get; set; }

    /// <summary>
    /// Instantiates a new instance of the <see cref="PrintableEstablishmentDataContract"/> class.
    /// </summary>
    /// <param name="establishmentDataContract">The Establishment Data Contract.</param>
    /// <param name="cultureInfo">The culture information.</param>
    /// <param name="timeZoneInfo">The time zone information.</param>
    public PrintableEstablishmentDataContract(
        EstablishmentDataContract establishmentDataContract,
        CultureInfo cultureInfo,
        TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
    {
        // Null is rejected so the visibility getters can read EstablishmentDataContract directly.
        EstablishmentDataContract = establishmentDataContract ?? throw new ArgumentNullException(nameof(establishmentDataContract));
        // The fax line is shown by default; callers must clear this flag to hide it.
        IsEstablishmentFaxNumberVisible = true;
    }

    /// <summary>
    /// Gets the Establishment Business Name Visibility.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableEstablishmentBusinessNameVisibility)]
    public string BusinessNameVisibility
    {
        get
        {
            // Whitespace-only names count as absent, so a blank name line is collapsed rather than
            // printed.
            if (string.IsNullOrWhiteSpace(EstablishmentDataContract.BusinessName))
            {
                return Collapsed;
            }

            return Visible;
        }
    }

    /// <summary>
    /// Gets the Establishment Fax Number.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableEstablishmentFaxNumberWithVisibility)]
    public string EstablishmentFaxNumberWithVisibility
    {
        get
        {
            // Returning an empty string, not a Collapsed value, leaves layout to the template;
            // this flag is independent of EstablishmentFaxVisibility.
            if (!IsEstablishmentFaxNumberVisible)
            {
                return string.Empty;
            }

            // The label and colon are localized separately, so the result reads like "Fax: "
            // followed by the formatted number, even when that number is empty.
            return this.GetLocalizedValue(PrintingTemplateTag.FaxAbreviationText) + this.GetLocalizedValue(PrintingTemplateTag.ColonText) + " " + Infrastructure.DataContract.Formatter.PhoneNumberFormatter.GetFormattedPhoneNumber(EstablishmentDataContract.FaxNumber, true);
        }
    }

    /// <summary>
    /// Gets the Establishment Postal Code Visiblity.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableEstablishmentPostalCodeVisibility)]
    public string EstablishmentPostalCodeVisibility
    {
        get
        {
            // Whitespace-only postal codes collapse the same as missing ones.
            if (string.IsNullOrWhiteSpace(EstablishmentDataContract.PostalCode))
            {
                return Collapsed;
            }

            return Visible;
        }
    }

    /// <summary>
    /// Gets the Establishment Fax Visibility.
    /// </summary>
    [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.PrintableEstablishmentFaxVisibility)]
    public string EstablishmentFaxVisibility
    {
        get
        {
            // This depends only on the fax number and ignores IsEstablishmentFaxNumberVisible, so
            // both must be set for the fax to disappear entirely.
            if (string.IsNullOrWhiteSpace(EstablishmentDataContract.FaxNumber))
            {
                return Collapsed;
            }

            return Visible;
        }
    }
}
