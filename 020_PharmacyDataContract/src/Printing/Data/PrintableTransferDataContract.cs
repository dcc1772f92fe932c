namespace Pharmacy.DataContract.Printing.Data
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Globalization;
    using System.Windows;
    using Infrastructure.DataContract.Attributes;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Interface;
    using Pharmacy.DataContract.Printing.Enum;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Prescription.Enum;

    
    /// <summary>
    /// A printable transfer data contract.
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.Printing.Data.PrintableDataContract" />
    public class PrintableTransferDataContract : PrintableDataContract
    {
        /// <summary>
        /// The not indicated text.
        /// </summary>
        private const string NotIndicatedText = "NI";

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintableTransferDataContract"/> class.
        /// </summary>
        /// <param name="transferDataContract">The transfer data contract.</param>
        /// <param name="healthProfessionalDataContract">The health professional data contract.</param>
        /// <param name="cultureInfo">The culture info.</param>
        /// <param name="timeZoneInfo">The time zone info.</param>
        /// <param name="completeTransferOutDate">The complete transfer out date.</param>
        public PrintableTransferDataContract(TransferDataContract transferDataContract, HealthProfessionalDataContract healthProfessionalDataContract, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo, DateTime? completeTransferOutDate) : base(cultureInfo, timeZoneInfo)
        {
            // Most getters read TransferDataContract without a null check, so it is required here.
            if (transferDataContract == null)
            {
                throw new ArgumentNullException("transferDataContract");
            }

            // The constructor alone sets these three properties; they are read-only afterwards.
            this.TransferDataContract = transferDataContract;
            this.HealthProfessionalDataContract = healthProfessionalDataContract;
            this.CompleteTransferOutDate = completeTransferOutDate;
        }

        /// <summary>
        /// Gets the transfer data contract.
        /// </summary>
        /// <value>
        /// The transfer data contract.
        /// </value>
        public TransferDataContract TransferDataContract { get; private set; }

        /// <summary>
        /// Gets the health professional data contract.
        /// </summary>
        /// <value>
        /// The health professional data contract.
        /// </value>
        public HealthProfessionalDataContract HealthProfessionalDataContract { get; private set; }

        /// <summary>
        /// Gets the complete transfer out date.
        /// </summary>
        /// <value>
        /// The complete transfer out date.
        /// </value>
        public DateTime? CompleteTransferOutDate { get; private set; }

        /// <summary>
        /// Gets or sets the first service days supply.
        /// </summary>
        /// <value>
        /// The first service days supply.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferFirstServiceDaysSupplySub)]
        public short? FirstServiceDaysSupply { get; set; }

        /// <summary>
        /// Gets or sets the first service quantity issued.
        /// </summary>
        /// <value>
        /// The first service quantity issued.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferFirstServiceQtyIssuedSub, "0.##")]
        public decimal? FirstServiceQtyIssued { get; set; }

        /// <summary>
        /// Gets the contacted pharmacist.
        /// </summary>
        /// <value>
        /// The contacted pharmacist.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferContactedPharmacistSub)]
        public string ContactedPharmacist
        {
            get
            {
                // The health professional is optional in the constructor, so a missing one prints
                // as empty text.
                if (this.HealthProfessionalDataContract == null)
                {
                    return string.Empty;
                }

                // Only when license, first and last name are all empty does this print nothing; if
                // any one is set, the "license name" pair is printed even if part of it is blank.
                if (string.IsNullOrEmpty(this.HealthProfessionalDataContract.ProfessionalLicense)
                    && string.IsNullOrEmpty(this.HealthProfessionalDataContract.FirstName)
                    && string.IsNullOrEmpty(this.HealthProfessionalDataContract.LastName))
                {
                    return string.Empty;
                }
                else
                {
                    return string.Format(
                        "{0} {1}",
                        this.HealthProfessionalDataContract.ProfessionalLicense,
                        this.HealthProfessionalDataContract.FullName());
                }
            }
        }

        /// <summary>
        /// Gets the health professional tag for fax preview.
        /// </summary>
        /// <value>
        /// The health professional tag for fax preview.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.ContactedPharmacistFaxCoverSheetBuilder)]
        public string HealthProfessionalTagForFaxPreview
        {
            get
            {
                // Builds a tag of the form CFAX[license][title name][fax] for the fax cover sheet.
                // Each bracket is always present even when empty, so the tag keeps four fixed
                // segments when the professional or fax number is missing.
                return string.Format(
                    "{0}[{1}][{2}][{3}]",
                    "CFAX",
                    (HealthProfessionalDataContractTagForFaxPreview != null && !string.IsNullOrEmpty(HealthProfessionalDataContractTagForFaxPreview.ProfessionalLicense)) ? HealthProfessionalDataContractTagForFaxPreview.ProfessionalLicense.Trim() : string.Empty,
                    HealthProfessionalDataContractTagForFaxPreview == null ? string.Empty : (HealthProfessionalDataContractTagForFaxPreview.Title != null ? HealthProfessionalDataContractTagForFaxPreview.Title + " " : string.Empty) + HealthProfessionalDataContractTagForFaxPreview.FullName(),
                    FaxNumberTagForFaxPreview);
            }
        }

        /// <summary>
        /// Gets or sets the fax number tag for fax preview.
        /// </summary>
        /// <value>
        /// The fax number tag for fax preview.
        /// </value>
        public string FaxNumberTagForFaxPreview { get; set; }

        /// <summary>
        /// Gets or sets the health professional data contract tag for fax preview.
        /// </summary>
        /// <value>
        /// The health professional data contract tag for fax preview.
        /// </value>
        public HealthProfessionalDataContract HealthProfessionalDataContractTagForFaxPreview { get; set; }

        /// <summary>
        /// The formatted contacted pharmacist.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.ContactedPharmacistSub)]
        public string FormattedContactedPharmacist
        {
            get
            {
                // Unlike ContactedPharmacist, this has no null check on the health professional.
                return this.HealthProfessionalDataContract.FullNameWithLicense();
            }
        }

        /// <summary>
        /// The transfer date.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransferDateSub)]
        public string TransferDate
        {
            get
            {
                return this.ToShortDateString(this.TransferDataContract.TransferDate, true);
            }
        }

        /// <summary>
        /// Gets the transfer never filled.
        /// </summary>
        /// <value>
        /// The transfer never filled.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferNeverFilled)]
        public Visibility TransferNeverFilled
        {
            get
            {
                // A null NeverFilled is treated like false, so the marker shows only when the flag
                // is explicitly true.
                if (!this.TransferDataContract.NeverFilled.HasValue || this.TransferDataContract.NeverFilled.Value == false)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The transfer establishment visibility.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransferEstablishmentVisibility)]
        public Visibility TransferEstablishmentVisibility
        {
            get
            {
                // The establishment block is hidden only when city, province and postal code are
                // all absent; any one of them being present shows it.
                if (this.TransferDataContract == null
                    || (string.IsNullOrEmpty(this.TransferDataContract.EstablishmentCity)
                        && this.TransferDataContract.EstablishmentProvince == EnumCanadaProvince.None
                        && string.IsNullOrEmpty(this.TransferDataContract.EstablishmentPostalCode)))
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the first service date.
        /// </summary>
        /// <value>
        /// The first service date.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferFirstServiceDateSub)]
        public string FirstServiceDate
        {
            get
            {
                // A missing first service date prints as empty text rather than a default date.
                if (!this.TransferDataContract.FirstServiceDate.HasValue)
                {
                    return string.Empty;
                }

                return this.ToShortDateString(this.TransferDataContract.FirstServiceDate.Value, true);
            }
        }

        /// <summary>
        /// Gets the last service date.
        /// </summary>
        /// <value>
        /// The last service date.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferLastServiceDateSub)]
        public string LastServiceDate
        {
            get
            {
                // A missing last service date prints as empty text rather than a default date.
                if (!this.TransferDataContract.LastServiceDate.HasValue)
                {
                    return string.Empty;
                }

                return this.ToShortDateString(this.TransferDataContract.LastServiceDate.Value, true);
            }
        }

        /// <summary>
        /// The transfer establishment province or postal code visibility.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransferEstablishmentProvinceOrPostalCodeVisibility)]
        public Visibility TransferEstablishmentProvinceOrPostalCodeVisibility
        {
            get
            {
                // Visible when either the province or the postal code shows, so a shared label or
                // separator appears only if at least one value follows it.
                if (this.TransferEstablishmentProvinceVisibility == Visibility.Visible ||
                    this.TransferEstablishmentPostalCodeVisibility == Visibility.Visible)
                {
                    return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// The transfer establishment province visibility.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransferEstablishmentProvinceVisibility)]
        public Visibility TransferEstablishmentProvinceVisibility
        {
            get
            {
                if (this.TransferDataContract == null
                    || this.TransferDataContract.EstablishmentProvince == EnumCanadaProvince.None)
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The transfer establishment postal code visibility.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransferEstablishmentPostalCodeVisibility)]
        public Visibility TransferEstablishmentPostalCodeVisibility
        {
            get
            {
                if (this.TransferDataContract == null
                    || string.IsNullOrEmpty(this.TransferDataContract.EstablishmentPostalCode))
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// The transfer establishment fax visibility.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.TransferEstablishmentFaxVisibility)]
        public Visibility TransferEstablishmentFaxVisibility
        {
            get
            {
                if (this.TransferDataContract == null
                    || string.IsNullOrEmpty(this.TransferDataContract.EstablishmentFaxNumber))
                {
                    return Visibility.Hidden;
                }

                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Gets the transferred qty.
        /// </summary>
        /// <value>
        /// The transferred qty.
        /// </value>
        [PrintingMetaData(PrintingMetaDataItem.TransferTransferredQtySub)]
        public string TransferredQty
        {
            get
            {
                // A transferred quantity of -1 marks "not indicated" and prints as the NI
                // placeholder instead of a number; this check must stay first so -1 never reaches
                // the complete-transfer branches below.
                if (this.TransferDataContract.TransferredQty == -1m)
                {
                    return NotIndicatedText;
                }

                // A complete transfer out with a nonzero quantity prints the quantity followed by
                // the localized complete-transfer text, e.g. 30 becomes "30(text)". The null
                // fallback to "0" only applies if Format yields null.
                if (this.CompleteTransferOutDate != null
                    && this.TransferDataContract.Type == TransferType.Out
                    && this.TransferDataContract.TransferredQty != 0)
                {
                    return string.Format(
                        "{0}({1})",
                        this.Format(this.TransferDataContract.TransferredQty) ?? "0",
                        this.GetLocalizedValue(PrintingTemplateTag.CompleteTransferOutText));
                }

                // A complete transfer out with quantity zero prints only the localized text, so
                // the document shows no "0".
                if (this.CompleteTransferOutDate != null
                    && this.TransferDataContract.Type == TransferType.Out
                    && this.TransferDataContract.TransferredQty == 0)
                {
                    return this.GetLocalizedValue(PrintingTemplateTag.CompleteTransferOutText);
                }

                // Transfers in, and transfers out with no complete-transfer date, print the plain
                // formatted quantity.
                return this.Format(this.TransferDataContract.TransferredQty);
            }
        }
    }
}
