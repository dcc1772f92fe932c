using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for the pre authorized refill program report
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.Printing.PrintingParamDataContract" />
    [DataContract]
    public class PrintPreAuthorizedRefillProgramParamDataContract : PrintingParamDataContract
    {
        /// <summary>
        /// Identifies the pre-authorized refill program to print. Culture sets the language and
        /// formatting of the report.
        /// </summary>
        [DataMember]
        public Guid PreAuthorizedRefillUniqueId { get; set; }

        /// <summary>
        /// CultureInfo must be serializable by the data contract serializer in use, or
        /// serialization fails.
        /// </summary>
        [DataMember]
        public CultureInfo Culture { get; set; }
    }
}
