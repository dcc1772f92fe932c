/*
 * Root of the batch printing requests, holding the start date, patient sort order and optional
 * work date that its subclasses inherit.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchPrintingParamDataContract : DataContractBase
    {
        [DataMember]
        public DateTime StartDate { get; set; }

        [DataMember]
        public PatientSortOrder PatientSortOrder { get; set; }

        /// <summary>
        /// WorkDate is nullable while StartDate is not, so only the work date can be left out.
        /// </summary>
        [DataMember]
        public Nullable<DateTime> WorkDate { get; set; }
    }
}
