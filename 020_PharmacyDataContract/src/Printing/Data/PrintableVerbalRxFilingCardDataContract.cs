/*
 * Carries two caller-set text values for a verbal prescription filing card, each bound to its
 * print template tag. The constructor only passes the culture and time zone to the base.
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Commerce;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableVerbalRxFilingCardDataContract : PrintableDataContract
    {
        public PrescriptionServiceDataContract PrescriptionServiceDataContract { get; private set; }

        public PrintableVerbalRxFilingCardDataContract(CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
        }

        /// <summary>
        /// Both are plain settable strings with no formatting here; they are returned exactly as
        /// the caller set them and are null until set.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.Erar4ADateReceptionRapportErarSouhaite)]
        public string ReportFromErarText { get; set; }

        [PrintingMetaData(PrintingMetaDataItem.ArchivageFichePreDossierLigneAttribut)]
        public string PrescriptionAttributeInfoText { get; set; }
    }
}
