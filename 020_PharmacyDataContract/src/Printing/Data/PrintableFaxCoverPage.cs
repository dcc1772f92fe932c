/*
 * Shapes fax cover page data for printing. Each property reads the wrapped details object on every
 * access and is tagged with the PrintingMetaDataItem it fills. Names, company, subject, note and
 * priority pass through unchanged, while the three phone and fax numbers go through
 * PhoneNumberFormatter. One property turns the priority into a visibility string.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using System;
using System.Globalization;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintableFaxCoverPage : PrintableDataContract
    {
        private readonly FaxCoverPageDetailsDataContract _data;

        /// <summary>
        /// Culture and time zone go to the base, where null falls back to the UI culture and local
        /// zone; data is stored as given.
        /// </summary>
        public PrintableFaxCoverPage(FaxCoverPageDetailsDataContract data, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo) : base(cultureInfo, timeZoneInfo)
        {
            _data = data;
        }

        [PrintingMetaData(PrintingMetaDataItem.FaxRecipientName)]
        public string FaxRecipientName => _data.FaxRecipientName;

        /// <summary>
        /// Formatted on each read, so later changes to the wrapped number show up in the output.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.FaxRecipientFaxNumber)]
        public string FaxRecipientFaxNumber => PhoneNumberFormatter.GetFormattedPhoneNumber(_data.FaxRecipientFaxNumber, true);

        [PrintingMetaData(PrintingMetaDataItem.FaxSenderName)]
        public string FaxSenderName => _data.FaxSenderName;

        [PrintingMetaData(PrintingMetaDataItem.FaxSenderCompany)]
        public string FaxSenderCompany => _data.FaxSenderCompany;

        [PrintingMetaData(PrintingMetaDataItem.FaxSenderPhoneNumber)]
        public string FaxSenderPhoneNumber => PhoneNumberFormatter.GetFormattedPhoneNumber(_data.FaxSenderPhoneNumber, true);

        [PrintingMetaData(PrintingMetaDataItem.FaxSenderFaxNumber)]
        public string FaxSenderFaxNumber => PhoneNumberFormatter.GetFormattedPhoneNumber(_data.FaxSenderFaxNumber, true);

        [PrintingMetaData(PrintingMetaDataItem.FaxSubject)]
        public string FaxSubject => _data.FaxSubject;

        [PrintingMetaData(PrintingMetaDataItem.FaxNote)]
        public string FaxNote => _data.FaxNote;

        [PrintingMetaData(PrintingMetaDataItem.FaxPriority)]
        public string FaxPriority => _data.FaxPriority;

        /// <summary>
        /// Lets the template hide the priority line: a null, empty or whitespace-only priority such
        /// as "  " gives Collapsed, and any other text gives Visible.
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.FaxPriorityVisibility)]
        public string FaxPriorityVisibility
        {
            get
            {
                if (String.IsNullOrWhiteSpace(_data.FaxPriority))
                {
                    return Collapsed;
                }
                else
                {
                    return Visible;
                }
            }
        }
    }
}
