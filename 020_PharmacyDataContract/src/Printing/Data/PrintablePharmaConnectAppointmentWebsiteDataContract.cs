/*
 * Carries one appointment website string into printing, exposed under the
 * PharmaConnectAppointmentWebsite metadata item through AppointmentWebsite; culture and time zone
 * only pass to the base.
 */
using System;
using System.Globalization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Printing.Data
{
    public class PrintablePharmaConnectAppointmentWebsiteDataContract : PrintableDataContract
    {
        public string Website { get; private set; }

        public PrintablePharmaConnectAppointmentWebsiteDataContract(string website, CultureInfo cultureInfo, TimeZoneInfo timeZoneInfo)
            : base(cultureInfo, timeZoneInfo)
        {
            // Stored unchecked, so a null website prints as null.
            Website = website;
        }

        #region Printing MetaData

        /// <summary>
        /// Appointment Website
        /// </summary>
        [PrintingMetaData(PrintingMetaDataItem.PharmaConnectAppointmentWebsite)]
        public string AppointmentWebsite => Website;

        #endregion
    }
}
