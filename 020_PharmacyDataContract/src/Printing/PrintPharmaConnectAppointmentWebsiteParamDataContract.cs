using System.Globalization;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract used by the print repot of the Print Pharma Connect Appointment Website.
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.Printing.PrintingParamDataContract" />
    [DataContract]
    public class PrintPharmaConnectAppointmentWebsiteParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Gets or sets the website.
        /// </summary>
        /// <value>
        /// The website.
        /// </value>
        [DataMember]
        public string Website { get; set; }

        /// <summary>
        /// Gets or sets the current culture of the printed document.
        /// </summary>
        /// <value>
        /// The culture for the report.
        /// </value>
        [DataMember]
        public CultureInfo CultureInfo { get; set; }
    }
}
