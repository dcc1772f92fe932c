/*
 * Summary view of one compliance pack output: start and print dates, status, output number and
 * printing preference name, with subtype and format held as raw nullable numbers.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class CompliancePackOutputSummaryDataContract : DataContractBase
    {
        #region data

        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Raw numeric subtype; CreateOutputParamDataContractExtensions tests a field of the same
        /// type against fixed values.
        /// </summary>
        [DataMember]
        public short? SubType { get; set; }

        [DataMember]
        public long? Format { get; set; }

        [DataMember]
        public OutputStatus Status { get; set; }

        [DataMember]
        public OutputNumber OutputNumber { get; set; }

        [DataMember]
        public DateTime? PrintDate { get; set; }

        [DataMember]
        public string PrintingPreferenceName { get; set; }

        #endregion data
    }
}
